/*
 * Holds text as an ordered list of entries, each pairing a string with a color and a strikethrough
 * flag. Callers can then query formatting per entry while GetText and ToString join the strings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace info.valdarix.Common.data
{
    /// <summary>
    /// フォント情報
    /// </summary>
    public class FontText
    {
        /// <summary>
        /// 文字のリスト
        /// </summary>
        private List<FontChar> m_charList;
        public List<FontChar> CharList
        {
            get
            {
                return m_charList;
            }
            set
            {
                m_charList = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FontText()
        {
            CharList = new List<FontChar>();
        }

        /// <summary>
        /// 文字をリストに追加
        /// </summary>
        public void AddChar(string c, System.Drawing.Color col, bool strikethrough)
        {
            // Entries keep insertion order, which sets both their order in GetText and the index
            // that IsStrikethrough takes.
            CharList.Add(new FontChar(c, col, strikethrough));
        }

        /// <summary>
        /// 文字のリストを取得
        /// </summary>
        /// <returns>文字の文字列</returns>
        public string GetText()
        {
            StringBuilder sb = new StringBuilder();
            foreach(FontChar fc in CharList)
            {
                // The result holds each entry's Character in list order, so it is empty when no
                // entries were added.
                sb.Append(fc.Character);
            }

            return sb.ToString();
        }

        /// <summary>
        /// 取り消し線がついているかチェック
        /// </summary>
        public bool IsStrikethrough(int idx)
        {
            // idx is a position in CharList, so it matches a character position in GetText only
            // when every added string is one character long.
            return CharList[idx].Strikethrough;
        }

        /// <summary>
        /// 文字列変換
        /// </summary>
        /// <returns>文字列</returns>
        public override string ToString()
        {
            return GetText();
        }
    }
}
