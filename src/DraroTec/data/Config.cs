/*
 * Holds the application settings in one shared instance and moves them to and from the XML file
 * DfExcel.config in the working folder. The static initializer creates the instance on first use
 * of the type. If the file exists its values are read in; if not, built-in defaults are set in
 * memory only, and no file is written until SaveConfig runs. LoadConfig and SaveConfig act on that
 * shared instance through ReadConfig and WriteConfig. Each element is a direct child of a Setting
 * root, holding its value as text. The constructor logs through LogUtil, so LogUtil is touched
 * whenever Config is first used.
 */
using System;
using info.valdarix.DraroTec.api;
using info.valdarix.Common.data.util;
using System.Drawing;
using System.Xml;
using System.IO;
using System.Text;

namespace info.valdarix.DraroTec.data
{
    /// <summary>
    /// コンフィグデータ
    /// </summary>
    public class Config
    {
        /// <summary>
        /// 設定ファイル
        /// </summary>
        private const string CONFIG_FILE = "DfExcel.config";

        /// <summary>
        /// 設定
        /// </summary>
        private const string XML_SETTING = "Setting";

        /// <summary>
        /// TOP画面のURL
        /// </summary>
        private const string XML_TOP_PAGE = "TopPage";

        /// <summary>
        /// 地区
        /// </summary>
        private const string XML_CHIKU = "Chiku";

        /// <summary>
        /// TOP画面表示フラグ
        /// </summary>
        private const string XML_TOP_PAGE_DISP = "TopPageDisp";

        /// <summary>
        /// 書式なしの色
        /// </summary>
        private const string XML_BG_COLOR_1 = "BgColor1";

        /// <summary>
        /// 書式ありの色
        /// </summary>
        private const string XML_BG_COLOR_2 = "BgColor2";

        /// <summary>
        /// オフセット
        /// </summary>
        private const string XML_WIDTH_OFFSET = "WidthOffset";

        /// <summary>
        /// 備考
        /// </summary>
        private const string XML_BIKO = "Biko";

        /// <summary>
        /// 起動時のURL
        /// </summary>
        private const string URL = "http://www.sample-tools.example/editor/tooltop.html";

        /// <summary>
        /// TOP画面表示
        /// </summary>
        private const bool TOP_DISP_FLG = true;

        /// <summary>
        /// 備考
        /// </summary>
        private const string BIKO = "備考";

        /// <summary>
        /// TOP画面のURL
        /// </summary>
        private string top_url;

        /// <summary>
        /// 地区
        /// </summary>
        private string chiku;

        /// <summary>
        /// TOP画面表示フラグ
        /// </summary>
        private bool top_flg;

        /// <summary>
        /// 書式なしの色
        /// </summary>
        private Color color1;

        /// <summary>
        /// 書式ありの色
        /// </summary>
        private Color color2;

        /// <summary>
        /// 幅のオフセット
        /// </summary>
        private int offset;

        /// <summary>
        /// デバッグフラグ
        /// </summary>
        private bool isDebug;

        /// <summary>
        /// 備考
        /// </summary>
        private string biko;

        /// <summary>
        /// TOP画面のURL
        /// </summary>
        /// <value>TOP画面のURL</value>
        public string TopPageUrl
        {
            set
            {
                top_url = value;
            }
            get
            {
                return top_url;
            }
        }

        /// <summary>
        /// 地区
        /// </summary>
        /// <value>地区</value>
        public string Chiku
        {
            set
            {
                chiku = value;
            }
            get
            {
                return chiku;
            }
        }


        /// <summary>
        /// TOP画面表示フラグ
        /// </summary>
        /// <value><c>true</c> if top page disp flg; otherwise, <c>false</c>.</value>
        public bool TopPageDispFlg
        {
            set
            {
                top_flg = value;
            }
            get
            {
                return top_flg;
            }
        }

        /// <summary>
        /// 書式なしの色
        /// </summary>
        /// <value>書式なしの色</value>
        public Color BgColor1
        {
            set
            {
                color1 = value;
            }
            get
            {
                return color1;
            }
        }

        /// <summary>
        /// 書式ありの色
        /// </summary>
        /// <value>書式ありの色</value>
        public Color BgColor2
        {
            set
            {
                color2 = value;
            }
            get
            {
                return color2;
            }
        }

        /// <summary>
        /// 幅のオフセット
        /// </summary>
        /// <value>幅のオフセット</value>
        public int WidthOffset
        {
            set
            {
                offset = value;
            }
            get
            {
                return offset;
            }
        }

        /// <summary>
        /// デバッグフラグ
        /// </summary>
        /// <value><c>true</c> if is debug; otherwise, <c>false</c>.</value>
        public bool IsDebug
        {
            set
            {
                isDebug = value;
            }
            get
            {
                return isDebug;
            }
        }

        /// <summary>
        /// 備考
        /// </summary>
        /// <value>備考</value>
        public string Biko
        {
            set
            {
                biko = value;
            }
            get
            {
                return biko;
            }
        }

        /// <summary>
        /// シングルトン
        /// </summary>
        static Config SELF = new Config();

        /// <summary>
        /// インスタンス
        /// </summary>
        /// <returns>Configのインスタンス</returns>
        public static Config Instance()
        {
            // SELF is already set by its static initializer, so this branch only creates an
            // instance if the field has become null.
            if (SELF == null)
            {
                SELF = new Config();
            }

            return SELF;
        }

        /// <summary>
        /// コンフィグファイルの読み込み
        /// </summary>
        public static void LoadConfig()
        {
            // FileMode.Open in ReadConfig throws FileNotFoundException when the file is missing.
            // Only properties whose elements are present are overwritten; the rest keep their
            // current values.
            SELF.ReadConfig();
        }

        /// <summary>
        /// コンフィグファイルの書き込み
        /// </summary>
        public static void SaveConfig()
        {
            // Replaces the whole file with the current property values.
            SELF.WriteConfig();
        }

        /// <summary>
        /// 書式なしの色の定数
        /// </summary>
        private Color BgColor1Const = Color.Aqua;

        /// <summary>
        /// 書式ありの色の定数
        /// </summary>
        private Color BgColor2Const = Color.LightGreen;



        /// <summary>
        /// ウィンドウサイズの補正定数
        /// </summary>
        private int WidthOffsetConst = 1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private Config()
        {
            LogUtil.Debug("Configのインスタンスを生成します");
            // With no file, only the in-memory defaults are set; the file first appears after
            // SaveConfig.
            if (!File.Exists(CONFIG_FILE))
            {
                LogUtil.Debug("Configファイルなし");
                InitConfigFile();
            }
            else
            {
                // InitConfigFile is not run on this path, so a property whose element is absent
                // keeps its type default: Color.Empty for a color, 0 for WidthOffset, false for
                // TopPageDispFlg, null for a string.
                ReadConfig();
            }
        }

        /// <summary>
        /// コンフィグファイルの初期化
        /// </summary>
        private void InitConfigFile()
        {
            // The instance field initializers such as BgColor1Const run before the constructor
            // body, so their values are ready here. Chiku is not set, so it stays null until a
            // file supplies it.
            TopPageUrl = URL;
            TopPageDispFlg = TOP_DISP_FLG;
            BgColor1 = BgColor1Const;
            BgColor2 = BgColor2Const;
            WidthOffset = WidthOffsetConst;
            Biko = BIKO;
            // IsDebug is neither read from nor written to the file, so it is false unless code
            // sets it at run time.
            IsDebug = false;
        }

        /// <summary>
        /// コンフィグファイルの読み込み
        /// </summary>
        private void ReadConfig()
        {
            FileStream fs = new FileStream(CONFIG_FILE, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            XmlTextReader reader = new XmlTextReader(fs);
            // With DTD processing prohibited, a file containing a DTD makes Load throw an
            // XmlException, and with no resolver no external resource is fetched.
            reader.DtdProcessing = DtdProcessing.Prohibit;
            reader.XmlResolver = null;
            XmlDocument doc = new XmlDocument();
            doc.Load(reader);

            // Only the root's direct children are examined, and the root's own name is not
            // checked. Names match case-sensitively; an unknown element is ignored, and a repeated
            // one applies its last value.
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                // An empty element such as <Chiku /> has no child node and is skipped, leaving the
                // property unchanged.
                if (node.FirstChild == null)
                {
                    continue;
                }

                if (node.Name == XML_TOP_PAGE)
                {
                    TopPageUrl = node.FirstChild.Value;
                }

                if (node.Name == XML_CHIKU)
                {
                    Chiku = node.FirstChild.Value;
                }
                if (node.Name == XML_TOP_PAGE_DISP)
                {
                    // Any text other than "false" in any letter case gives true. For example
                    // "False", as WriteConfig writes it, gives false, while "no" or "0" gives
                    // true.
                    TopPageDispFlg = true;
                    if (node.FirstChild.Value.ToUpper() == "FALSE")
                    {
                        TopPageDispFlg = false;
                    }
                }
                if (node.Name == XML_BG_COLOR_1)
                {
                    // A color name or "R, G, B" is read; an unknown value does not throw and
                    // gives an empty color.
                    BgColor1 = GarlariaConfig.Instance().ToColor(node.FirstChild.Value);
                }

                if (node.Name == XML_BG_COLOR_2)
                {
                    BgColor2 = GarlariaConfig.Instance().ToColor(node.FirstChild.Value);
                }
                if (node.Name == XML_WIDTH_OFFSET)
                {
                    // Text that is not an integer throws FormatException and ends the read.
                    // Properties set from earlier elements stay changed, and later elements are
                    // not applied.
                    WidthOffset = int.Parse(node.FirstChild.Value);
                }
                if (node.Name == XML_BIKO)
                {
                    Biko = node.FirstChild.Value;
                }
            }

            // The reader is closed before the stream it reads from.
            reader.Close();
            fs.Close();
        }

        /// <summary>
        /// コンフィグファイルの書き込み
        /// </summary>
        public void WriteConfig()
        {
            // FileMode.Create replaces any existing file, so every value must be written below or
            // it is lost.
            FileStream fs = new FileStream(CONFIG_FILE, FileMode.Create, FileAccess.Write);
            // The file is written in Shift-JIS. ReadConfig does not name an encoding and relies on
            // the XML declaration written by WriteStartDocument to read it back.
            XmlTextWriter writer = new XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));
            writer.Formatting = System.Xml.Formatting.Indented;
            // Passing true writes standalone="yes" into the XML declaration.
            writer.WriteStartDocument(true);
            writer.WriteStartElement(XML_SETTING);
            writer.WriteStartElement(XML_TOP_PAGE);
            writer.WriteString(TopPageUrl);
            writer.WriteEndElement();
            writer.WriteStartElement(XML_CHIKU);
            writer.WriteString(Chiku);
            writer.WriteEndElement();
            writer.WriteStartElement(XML_TOP_PAGE_DISP);
            // bool.ToString gives "True" or "False", which ReadConfig compares without regard to
            // case.
            writer.WriteString(TopPageDispFlg.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement(XML_BG_COLOR_1);
            // A named color is written by its name, such as "Aqua", and any other as "R, G, B", so
            // ReadConfig reads it back.
            writer.WriteString(GarlariaConfig.Instance().ToColorForString(BgColor1));
            writer.WriteEndElement();
            writer.WriteStartElement(XML_BG_COLOR_2);
            writer.WriteString(GarlariaConfig.Instance().ToColorForString(BgColor2));
            writer.WriteEndElement();
            writer.WriteStartElement(XML_WIDTH_OFFSET);
            // Written as a plain integer so int.Parse in ReadConfig can read it back.
            writer.WriteString(WidthOffset.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement(XML_BIKO);
            writer.WriteString(Biko);
            writer.WriteEndElement();
            // Closes the Setting root. All seven value elements are written in the same order on
            // every save.
            writer.WriteEndElement();
            writer.WriteEndDocument();
            // Closing the writer flushes the buffered XML before the stream is closed.
            writer.Close();
            fs.Close();
        }
    }
}
