/*
 * Holds one shared set of key=value settings and moves them between a UTF-8 text file and memory.
 * ReadConfig only fills loadSettings, and CopyLoadSettingData must then copy them onto settings,
 * so values placed there beforehand survive for keys the file lacks. WriteConfig rebuilds the
 * whole file from orderList with values from settings, so keys missing from orderList are not
 * written back. List settings are spread over separate keys and gathered again by GetListItem and
 * SetListItem.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace info.valdarix.Common.data.util
{
    /// <summary>
    /// 設定ファイル（1行に「キー=値」）の読み書きと設定値の保持
    /// </summary>
    public class GarlariaConfig
    {
        /// <summary>
        /// Built when the class is first used; Instance always returns this object, so all callers
        /// share settings and orderList.
        /// </summary>
        private static GarlariaConfig instance = new GarlariaConfig();

        /// <summary>現在の設定値（初期値の上に読込値をコピーする）</summary>
        public List<SettingData> settings = new List<SettingData>();

        /// <summary>書き戻す順序と種類</summary>
        public List<SettingOrder> orderList = new List<SettingOrder>();

        /// <summary>設定ファイルから読み込んだ値</summary>
        private List<SettingData> loadSettings = new List<SettingData>();

        /// <summary>設定を保存してよいかどうか</summary>
        public bool Saved { get; set; } = true;

        public static GarlariaConfig Instance()
        {
            return instance;
        }

        /// <summary>
        /// 設定ファイルを読み込む。「=」のない行は読み飛ばす。
        /// </summary>
        public void ReadConfig(string path)
        {
            // Old loaded values are dropped but settings is untouched; a missing file makes
            // ReadAllLines throw, leaving loadSettings empty.
            loadSettings.Clear();
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                int idx = line.IndexOf('=');
                // Requiring idx > 0 also skips lines that start with '='; the value is everything
                // after the first '=', so "a = b=c" gives key "a" and value "b=c".
                if (idx > 0)
                {
                    loadSettings.Add(new SettingData(line.Substring(0, idx).Trim(), line.Substring(idx + 1).Trim()));
                }
            }
        }

        /// <summary>
        /// orderList の順に設定ファイルへ書き込む。リストは キー1..キーN で書く。
        /// </summary>
        public void WriteConfig(string path)
        {
            if (!Saved)
            {
                return;
            }
            List<string> lines = new List<string>();
            // OrderBy keeps equal Order values in list order; a Type other than NORMAL or LIST
            // writes no line.
            foreach (SettingOrder order in orderList.OrderBy(x => x.Order))
            {
                if (order.Type == SettingOrder.NORMAL)
                {
                    lines.Add(order.Key + "=" + GetSettingVaue(order.Key));
                }
                else if (order.Type == SettingOrder.LIST)
                {
                    ListItem list = GetListItem(order.Key, order.Max);
                    for (int i = 0; i < list.Count(); i++)
                    {
                        lines.Add(list.GetKey(i) + "=" + list.GetValue(i));
                    }
                }
            }
            File.WriteAllLines(path, lines, Encoding.UTF8);
        }

        /// <summary>
        /// 読込値を現在の設定値にコピーする
        /// </summary>
        public void CopyLoadSettingData()
        {
            // Applied in file order, so if a key appears twice the later line wins, as it does in
            // GetLoadSettingValue.
            foreach (SettingData data in loadSettings)
            {
                SetSettingVaue(data.Key, data.Value);
            }
        }

        /// <summary>
        /// 読込値を返す。ファイルにないキーは null。
        /// </summary>
        public string GetLoadSettingValue(string key)
        {
            SettingData data = loadSettings.LastOrDefault(x => x.Key == key);
            return data != null ? data.Value : null;
        }

        public string GetSettingVaue(string key)
        {
            SettingData data = settings.LastOrDefault(x => x.Key == key);
            return data != null ? data.Value : null;
        }

        public void SetSettingVaue(string key, string value)
        {
            // Only the last entry with the key is changed, so this method never adds a duplicate;
            // lookups also take the last match if settings holds several.
            SettingData data = settings.LastOrDefault(x => x.Key == key);
            if (data == null)
            {
                settings.Add(new SettingData(key, value));
            }
            else
            {
                data.Value = value;
            }
        }

        /// <summary>
        /// キー1..キーmax の設定値をリストにする（最初の未設定で終わる）
        /// </summary>
        public ListItem GetListItem(string key, int max)
        {
            ListItem list = new ListItem(key, max);
            for (int i = 0; i < max; i++)
            {
                string value = GetSettingVaue(list.GetKey(i));
                // Stops at the first index without a value: with values at indices 0, 1 and 3,
                // only two items come back, and index 3 is not written by WriteConfig.
                if (value == null)
                {
                    break;
                }
                list.Items.Add(value);
            }
            return list;
        }

        /// <summary>
        /// リストを キー1..キーMax の設定値に戻す。件数を超えるキーは削除する。
        /// </summary>
        public void SetListItem(ListItem list)
        {
            for (int i = 0; i < list.Max; i++)
            {
                string key = list.GetKey(i);
                if (i < list.Count())
                {
                    SetSettingVaue(key, list.GetValue(i));
                }
                else
                {
                    // Indices from Count up to Max are removed, so shrinking a 3-item list to 1
                    // deletes indices 1 and 2; keys at Max or beyond stay.
                    settings.RemoveAll(x => x.Key == key);
                }
            }
        }

        public bool IsInt(string value)
        {
            int result;
            return int.TryParse(value, out result);
        }

        public bool IsBool(string value)
        {
            bool result;
            return bool.TryParse(value, out result);
        }

        public bool IsRequired(string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public bool IsColor(string value)
        {
            Color color;
            return TryColor(value, out color);
        }

        public bool IsColorOrNull(string value)
        {
            return string.IsNullOrEmpty(value) || IsColor(value);
        }

        public int ToInt(string value)
        {
            return int.Parse(value);
        }

        public bool ToBool(string value)
        {
            return bool.Parse(value);
        }

        public Color ToColor(string value)
        {
            Color color;
            // The success flag is ignored, so a string that is not a colour yields whatever
            // TryColor left in color, with no error.
            TryColor(value, out color);
            return color;
        }

        public Color? ToColorOrNull(string value)
        {
            return string.IsNullOrEmpty(value) ? (Color?)null : ToColor(value);
        }

        /// <summary>
        /// 色名、または「R, G, B」の文字列にする。null は空文字。
        /// </summary>
        public string ToColorForString(Color? color)
        {
            if (color == null)
            {
                return string.Empty;
            }
            Color c = color.Value;
            // Alpha is dropped; a colour made from numbers is not named, so FromArgb(0, 0, 255)
            // gives "0, 0, 255", which TryColor reads back as the same colour.
            return c.IsNamedColor ? c.Name : c.R + ", " + c.G + ", " + c.B;
        }

        /// <summary>
        /// 色名（Aqua など）か「R, G, B」（各 0～255）を色にする
        /// </summary>
        private bool TryColor(string value, out Color color)
        {
            color = Color.Empty;
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            string[] rgb = value.Split(',');
            byte r, g, b;
            // Each part must fit a byte, so "300, 0, 0" fails here and then fails the name lookup
            // too.
            if (rgb.Length == 3 && byte.TryParse(rgb[0].Trim(), out r) && byte.TryParse(rgb[1].Trim(), out g) && byte.TryParse(rgb[2].Trim(), out b))
            {
                color = Color.FromArgb(r, g, b);
                return true;
            }
            color = Color.FromName(value.Trim());
            return color.IsKnownColor;
        }
    }
}
