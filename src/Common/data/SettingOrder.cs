/*
 * Describes one setting to process: its position in the order, its key, one of the type constants
 * below and a maximum count.
 */
using System;

namespace info.valdarix.Common.data
{
    public class SettingOrder
    {
        public const int INIT_ONLY = 1; // セットするが、書き戻ししない
        public const int NORMAL  = 2; 
        public const int LIST    = 3; 

        private int _type;
        private string _key;
        private int _order;
        private int _max;

        public int Order
        {
            get { return this._order; }
            set { this._order = value; }
        }
        public string Key
        {
            get { return this._key; }
            set { this._key = value; }
        }
        public int Type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        public int Max
        {
            get { return this._max; }
            set { this._max = value; }
        }

        /// <summary>
        /// Max defaults to 0 when omitted, and type is stored as given without being checked
        /// against the three constants.
        /// </summary>
        public SettingOrder(int order, string key, int type, int max = 0 )
        {
            this.Order = order;
            this.Key = key;
            this.Type = type;
            this.Max = max;
        }
    }
}
