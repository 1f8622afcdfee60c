// Part of the stand-in for Microsoft Office's automation interface (see Excel.cs and Word.cs).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Core
{
    /// <summary>
    /// The shapes of a sheet or document as the stand-in shows them; ungrouping a group puts its
    /// items in its place in this view.
    /// </summary>
    public abstract class ShapeView<T> : IEnumerable
    {
        internal readonly List<T> Items = new List<T>();

        /// <summary>Enumerates a copy, so a group can be ungrouped while the shapes are walked.</summary>
        public IEnumerator GetEnumerator()
        {
            return Items.ToList().GetEnumerator();
        }

        internal void Replace(T group, IEnumerable<T> items)
        {
            int i = Items.IndexOf(group);
            Items.RemoveAt(i);
            Items.InsertRange(i, items);
        }
    }
}
