/*
 * Holds a piece of text together with the color and the strikethrough flag used to draw it; the
 * constructor sets all three, and the properties can change them later.
 */
using System;
using System.Drawing;

namespace info.valdarix.Common.data
{
    public class FontChar
    {
        private String _character;
        /// <summary>
        /// Color is a value type, so the color passed in is stored as a separate copy.
        /// </summary>
        private Color _charColor;
        private bool _strikethrough;

        /// <summary>
        /// 文字列プロパティ
        /// </summary>
        public String Character
        {
            get { return _character; }
            set { _character = value; }
        }

        /// <summary>
        /// 文字色プロパティ
        /// </summary>
        public Color CharColor
        {
            get { return _charColor; }
            set { _charColor = value; }
        }

        /// <summary>
        /// 打ち消し線プロパティ
        /// </summary>
        public bool Strikethrough
        {
            get { return _strikethrough; }
            set { _strikethrough = value; }
        }

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="c"></param>
        /// <param name="col"></param>
        /// <param name="strikethrough"></param>
        public FontChar(String c, Color col, bool strikethrough)
        {
            this.Character = c;
            this.CharColor = col;
            this.Strikethrough = strikethrough;
        }
        #endregion
    }
}
