/*
 * Holds an integer key paired with a string value, and ToString returns only the value, so
 * anything that formats the item as text shows only that string.
 */
namespace info.valdarix.Common.data
{
    public class KeyValueItem
    {
        private int key;
        private string val;

        public KeyValueItem(int key, string val)
        {
            this.key = key;
            this.val = val;
        }

        public int Key
        {
            get { return key; }
            set { key = value; }
        }

        public string Value
        {
            get { return val; }
            set { val = value; }
        }

        /// <summary>
        /// Returns the value alone, so the key never appears in the displayed text.
        /// </summary>
        public override string ToString()
        {
            return val;
        }
    }
}
