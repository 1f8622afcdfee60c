/*
 * Keeps a list of strings, most recent first, capped at Max entries, and builds numbered key names
 * in which index 0 maps to KeyName followed by 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace info.valdarix.Common.data
{
    public class ListItem
    {
        // 最大数
        public int Max = 10;
        // キー名称
        public string KeyName = string.Empty;

        /// <summary>
        /// String型のリストプロパティ
        /// </summary>
        public List<string> Items { get; set; }

        public ListItem(string keyName,int max)
        {
            // リストをインスタンス化
            this.Items = new List<string>();
            this.KeyName = keyName;
            this.Max = max;
        }

        public string GetKey(int no)
        {
            return this.KeyName + (no+1).ToString();
        }

        // 今の操作で無いindex必要
        public string GetValue(int index)
        {
            return this.Items[index];
        }
        // 今の操作で無いindex必要(大きい方から参照)
        public string GetValueFromLast(int index)
        {
            return this.Items[this.Count() - index - 1];
        }

        public int Count()
        {
            return this.Items.Count;
        }

        /// <summary>
        /// Adding a value again moves it to the front instead of duplicating it. With Max 3 and [a,
        /// b, c], Add(d) gives [d, a, b, c] and then [d, a, b]. With Max 0 the list stays empty.
        /// </summary>
        public void Add(string value)
        {
            // 指定されているvalueと同一データは削除
            this.Items.Remove(value);
            // リストの最初に指定されているvalueを加える
            this.Items.Insert(0, value);

            if (this.Items.Count > this.Max)
            {
                this.Items.RemoveAt(this.Max);
            }
        }
    }
}
