/*
 * Pairs a setting key with its string value; the constructor sets both, and both stay writable.
 */
namespace info.valdarix.Common.data
{
    public class SettingData
    {
        private string _key;
        private string _value;

        public string Key
        {
            get { return this._key; }
            set { this._key = value; }
        }
        public string Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        public SettingData(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }
    }
}
