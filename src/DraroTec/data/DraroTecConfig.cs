/*
 * Builds the application's settings on the shared GarlariaConfig instance and loads them from
 * DraroTec.config, a relative path resolved against the current working directory. InitConfig
 * first registers default key/value pairs and a display order. It then either reads and validates
 * the file, or writes a new file when none exists. Validation walks a fixed list of keys and stops
 * at the first bad value, and the loaded values are copied in with CopyLoadSettingData only when
 * every check passes. The static properties read and write single keys as strings, converting to
 * int, bool, Color or Color? on the way, and SaveConfig writes the current state back to the same
 * path.
 */
using System;
using info.valdarix.Common.data;
using System.IO;
using info.valdarix.Common.data.util;

namespace info.valdarix.DraroTec.data
{
    /// <summary>
    /// 設定ファイルクラス
    /// </summary>
    public class DraroTecConfig
    {
        //設定ファイル名
        private const string INITPATH = "DraroTec.config";

        /// <summary>
        /// プロパティファイルを読み込む
        /// </summary>
        /// <returns>エラー</returns>
        public static string InitConfig()
        {
            // errMsg stays null unless validation fails. A null return therefore covers two cases:
            // a valid file was loaded, or no file existed and a new one was written.
            string errMsg = null;

            //デフォルト設定値
            InitDefault();

            //設定ファイル存在チェック
            if (File.Exists(INITPATH))
            {
                //設定ファイルを読み込む
                GarlariaConfig.Instance().ReadConfig(INITPATH);

                //入力チェック
                string errItemNo = CheckInput();

                // CheckInput returns the name of the first key that failed, or null when every key
                // it looks at passed.
                if (errItemNo == null)
                {
                    // The copy step runs only on the success path. When a check fails it is
                    // skipped, so nothing read from the file is copied.
                    GarlariaConfig.Instance().CopyLoadSettingData();
                }
                else
                {
                    // errItemNo is the only format argument, so the message names the failing key.
                    // For example, a bad BgColor2 value puts "BgColor2" into the E0020 text.
                    errMsg = string.Format(GarlariaConst.MESSAGE.E0020, errItemNo);
                    // The message is printed to the console and also returned, so the caller can
                    // show it again in its own way.
                    Console.WriteLine(errMsg);
                }
            }
            else
            {
                //存在しない場合は、ファイルを作成する
                GarlariaConfig.Instance().WriteConfig(INITPATH);
            }
            // Only the invalid-file branch sets errMsg. A missing file is not treated as an error.
            return errMsg;
        }

        /// <summary>
        /// Sets the Saved flag before WriteConfig runs, so that whatever WriteConfig does with
        /// Saved reflects isSave on this call. The file path is the same INITPATH that InitConfig
        /// reads.
        /// </summary>
        public static void SaveConfig(bool isSave)
        {
            //設定を保存してよいかどうかをセットする
            GarlariaConfig.Instance().Saved = isSave;

            //設定を保存
            GarlariaConfig.Instance().WriteConfig(INITPATH);
        }

        //デフォルトの設定を記憶する
        private static void InitDefault()
        {
            // TopPageUrl, IsDebug and TopPageDispFlg get defaults here, but they have no orderList
            // entry and CheckInput never validates them.
            GarlariaConfig.Instance().settings.Add(new SettingData("TopPageUrl", "DraroTec/tooltop.shtml"));
            GarlariaConfig.Instance().settings.Add(new SettingData("IsDebug", "False"));
            GarlariaConfig.Instance().settings.Add(new SettingData("TopPageDispFlg", "True"));
            // Lang is the only one of these first four keys that also appears in the order list,
            // at position 28.
            GarlariaConfig.Instance().settings.Add(new SettingData("Lang", ""));

            // "0" is a string that IsInt is asked to accept when the file supplies this key. The
            // ExcelSearchTypeIdx getter turns the stored text back into a number through ToInt.
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelSearchTypeIdx", "0"));
            // Three separate file-pattern keys are registered here, and several patterns in one
            // value are separated by ';'. The order list instead has one LIST key,
            // ExcelSearchFile, so these defaults and that list entry use different key names.
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelSearchFile1", "*.xls;*.xlsx"));
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelSearchFile2", "*.xlsx"));
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelSearchFile3", "*.xls"));
            // Boolean defaults are written "True" and "False", the same spelling bool.ToString()
            // produces in the property setters. Defaults and values saved later therefore share
            // one text form.
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelSearchSubDir", "True"));
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelSearchRegex", "False"));
            // UpperLower, AllEqual, Text and Font all default to "False", while only
            // ExcelSearchTargetCell among the target switches defaults to "True".
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelSearchUpperLower", "False"));
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelSearchAllEqual", "False"));
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelSearchText", "False"));
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelSearchFont", "False"));
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelSearchTargetSheet", "False"));
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelSearchTargetCell", "True"));
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelSearchTargetShape", "False"));

            // The Word group repeats the Excel pattern without TypeIdx, AllEqual and Text. It has
            // TargetText in place of TargetSheet and TargetCell, and TargetText is the target that
            // defaults to "True".
            GarlariaConfig.Instance().settings.Add(new SettingData("WordSearchFile1", "*.doc;*.docx"));
            GarlariaConfig.Instance().settings.Add(new SettingData("WordSearchFile2", "*.docx"));
            GarlariaConfig.Instance().settings.Add(new SettingData("WordSearchFile3", "*.doc"));
            GarlariaConfig.Instance().settings.Add(new SettingData("WordSearchSubDir", "True"));
            GarlariaConfig.Instance().settings.Add(new SettingData("WordSearchRegex", "False"));
            GarlariaConfig.Instance().settings.Add(new SettingData("WordSearchUpperLower", "False"));
            GarlariaConfig.Instance().settings.Add(new SettingData("WordSearchFont", "False"));
            GarlariaConfig.Instance().settings.Add(new SettingData("WordSearchTargetText", "True"));
            GarlariaConfig.Instance().settings.Add(new SettingData("WordSearchTargetShape", "False"));

            // Two text forms of colour appear in the defaults: a colour name for BgColor1 and
            // three comma-separated numbers for BgColor2. Both keys go through IsRequired and
            // IsColor when they come from the file.
            GarlariaConfig.Instance().settings.Add(new SettingData("BgColor1", "Aqua"));
            GarlariaConfig.Instance().settings.Add(new SettingData("BgColor2", "128, 255, 128"));
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelSearchBgColor", "LightGreen"));
            // Empty defaults appear only on the foreground-colour keys. All eight search/result
            // colour keys are validated with IsColorOrNull and read through ToColorOrNull into
            // Color?, so a value may resolve to no colour at all.
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelSearchFrColor", ""));
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelResultBgColor", "Green"));
            GarlariaConfig.Instance().settings.Add(new SettingData("ExcelResultFrColor", "White"));
            GarlariaConfig.Instance().settings.Add(new SettingData("WordSearchBgColor", "LightBlue"));
            GarlariaConfig.Instance().settings.Add(new SettingData("WordSearchFrColor", ""));
            GarlariaConfig.Instance().settings.Add(new SettingData("WordResultBgColor", "Blue"));
            GarlariaConfig.Instance().settings.Add(new SettingData("WordResultFrColor", "White"));

            //ListBoxの入れ替え順登録
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(28, "Lang", SettingOrder.NORMAL, 0));
            // The first argument rises with each entry and skips ahead after the history lists. For
            // example, it goes from 31 for ExcelSearchFile to 35 for ExcelSearchDir, and
            // from 46 to 50 on the Word side.
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(29, "ExcelSearchTypeIdx", SettingOrder.NORMAL, 0));
            // Keys registered as SettingOrder.LIST with 10 are the history lists. Their getters below
            // also ask GetListItem for 10 entries, so the two should be changed together.
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(30, "ExcelSearchString", SettingOrder.LIST, 10));
            // ExcelSearchString, ExcelSearchFile and ExcelSearchDir get order entries here but
            // none of them has a default in the settings list above.
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(31, "ExcelSearchFile", SettingOrder.LIST, 10));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(35, "ExcelSearchDir", SettingOrder.LIST, 10));
            // Every NORMAL entry passes 0 as the last argument. Only the LIST entries pass 10.
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(36, "ExcelSearchSubDir", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(37, "ExcelSearchRegex", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(38, "ExcelSearchUpperLower", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(39, "ExcelSearchAllEqual", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(40, "ExcelSearchText", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(41, "ExcelSearchFont", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(42, "ExcelSearchTargetSheet", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(43, "ExcelSearchTargetCell", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(44, "ExcelSearchTargetShape", SettingOrder.NORMAL, 0));
            // The Word history lists repeat the Excel layout in the same order: search string,
            // file, then directory, each as LIST with 10.
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(45, "WordSearchString", SettingOrder.LIST, 10));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(46, "WordSearchFile", SettingOrder.LIST, 10));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(50, "WordSearchDir", SettingOrder.LIST, 10));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(51, "WordSearchSubDir", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(52, "WordSearchRegex", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(53, "WordSearchUpperLower", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(54, "WordSearchFont", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(55, "WordSearchTargetText", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(56, "WordSearchTargetShape", SettingOrder.NORMAL, 0));
            // The colour keys close the order list at 57 through 66, one step each. They have no
            // history lists between them, so no numbers are skipped.
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(57, "BgColor1", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(58, "BgColor2", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(59, "ExcelSearchBgColor", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(60, "ExcelSearchFrColor", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(61, "ExcelResultBgColor", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(62, "ExcelResultFrColor", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(63, "WordSearchBgColor", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(64, "WordSearchFrColor", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(65, "WordResultBgColor", SettingOrder.NORMAL, 0));
            GarlariaConfig.Instance().orderList.Add(new SettingOrder(66, "WordResultFrColor", SettingOrder.NORMAL, 0));
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns>エラー項目番号</returns>
        private static string CheckInput()
        {
            //検索条件の型チェック
            if (GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchTypeIdx") != null && !GarlariaConfig.Instance().IsInt(GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchTypeIdx")))
            {
                // A missing key (null) skips the check, so only a value that is present but
                // rejected by IsInt is reported.
                return "ExcelSearchTypeIdx";
            }
            // Each boolean key follows the same two steps: skip when GetLoadSettingValue returns
            // null, otherwise require IsBool to accept the value. Because the method returns on
            // the first failure, the order of these blocks decides which key is reported when
            // several are bad.
            if (GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchSubDir") != null)
            {
                // GetLoadSettingValue is called again rather than kept in a local, so the same key
                // is looked up once for the null test and once for IsBool.
                if (!GarlariaConfig.Instance().IsBool(GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchSubDir"))) 
                {
                    return "ExcelSearchSubDir";
                }
            }
            if (GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchRegex") != null)
            {
                if (!GarlariaConfig.Instance().IsBool(GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchRegex"))) 
                {
                    // If both ExcelSearchRegex and WordSearchFont are bad, only "ExcelSearchRegex"
                    // comes back, because its block runs earlier.
                    return "ExcelSearchRegex";
                }
            }
            if (GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchUpperLower") != null)
            {
                if (!GarlariaConfig.Instance().IsBool(GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchUpperLower"))) 
                {
                    return "ExcelSearchUpperLower";
                }
            }
            if (GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchAllEqual") != null)
            {
                if (!GarlariaConfig.Instance().IsBool(GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchAllEqual"))) 
                {
                    // ExcelSearchAllEqual is checked here even though the Word side has no
                    // matching key.
                    return "ExcelSearchAllEqual";
                }
            }
            if (GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchText") != null)
            {
                if (!GarlariaConfig.Instance().IsBool(GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchText"))) 
                {
                    return "ExcelSearchText";
                }
            }
            if (GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchFont") != null)
            {
                if (!GarlariaConfig.Instance().IsBool(GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchFont"))) 
                {
                    return "ExcelSearchFont";
                }
            }
            if (GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchTargetSheet") != null)
            {
                if (!GarlariaConfig.Instance().IsBool(GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchTargetSheet"))) 
                {
                    // The three Excel target switches are checked in the order Sheet, Cell, Shape,
                    // matching their order-list positions 42 to 44.
                    return "ExcelSearchTargetSheet";
                }
            }
            if (GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchTargetCell") != null)
            {
                if (!GarlariaConfig.Instance().IsBool(GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchTargetCell"))) 
                {
                    return "ExcelSearchTargetCell";
                }
            }
            if (GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchTargetShape") != null)
            {
                if (!GarlariaConfig.Instance().IsBool(GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchTargetShape"))) 
                {
                    return "ExcelSearchTargetShape";
                }
            }
            // The Word boolean keys start here and follow the same skip-on-null, require-IsBool
            // pattern as the Excel ones.
            if (GarlariaConfig.Instance().GetLoadSettingValue("WordSearchSubDir") != null)
            {
                if (!GarlariaConfig.Instance().IsBool(GarlariaConfig.Instance().GetLoadSettingValue("WordSearchSubDir"))) 
                {
                    return "WordSearchSubDir";
                }
            }
            if (GarlariaConfig.Instance().GetLoadSettingValue("WordSearchRegex") != null)
            {
                if (!GarlariaConfig.Instance().IsBool(GarlariaConfig.Instance().GetLoadSettingValue("WordSearchRegex"))) 
                {
                    return "WordSearchRegex";
                }
            }
            if (GarlariaConfig.Instance().GetLoadSettingValue("WordSearchUpperLower") != null)
            {
                if (!GarlariaConfig.Instance().IsBool(GarlariaConfig.Instance().GetLoadSettingValue("WordSearchUpperLower"))) 
                {
                    return "WordSearchUpperLower";
                }
            }
            if (GarlariaConfig.Instance().GetLoadSettingValue("WordSearchFont") != null)
            {
                if (!GarlariaConfig.Instance().IsBool(GarlariaConfig.Instance().GetLoadSettingValue("WordSearchFont"))) 
                {
                    return "WordSearchFont";
                }
            }
            if (GarlariaConfig.Instance().GetLoadSettingValue("WordSearchTargetText") != null)
            {
                if (!GarlariaConfig.Instance().IsBool(GarlariaConfig.Instance().GetLoadSettingValue("WordSearchTargetText"))) 
                {
                    // WordSearchTargetText is the Word counterpart of the Excel cell and sheet
                    // targets and is checked the same way.
                    return "WordSearchTargetText";
                }
            }
            if (GarlariaConfig.Instance().GetLoadSettingValue("WordSearchTargetShape") != null)
            {
                if (!GarlariaConfig.Instance().IsBool(GarlariaConfig.Instance().GetLoadSettingValue("WordSearchTargetShape"))) 
                {
                    return "WordSearchTargetShape";
                }
            }
            // BgColor1 and BgColor2 take two checks in a row, IsRequired and then IsColor. Both
            // failures return the same key name, so the caller cannot tell which check failed.
            if (GarlariaConfig.Instance().GetLoadSettingValue("BgColor1") != null)
            {
                if (!GarlariaConfig.Instance().IsRequired(GarlariaConfig.Instance().GetLoadSettingValue("BgColor1"))) 
                {
                    // IsRequired runs before IsColor, so a value it rejects never reaches the
                    // colour check.
                    return "BgColor1";
                }
                else if (!GarlariaConfig.Instance().IsColor(GarlariaConfig.Instance().GetLoadSettingValue("BgColor1"))) 
                {
                    return "BgColor1";
                }
            }
            // BgColor2 repeats the BgColor1 checks. Its default is the comma-separated form, so
            // whatever IsColor accepts decides whether a file may keep that form.
            if (GarlariaConfig.Instance().GetLoadSettingValue("BgColor2") != null)
            {
                if (!GarlariaConfig.Instance().IsRequired(GarlariaConfig.Instance().GetLoadSettingValue("BgColor2"))) 
                {
                    return "BgColor2";
                }
                else if (!GarlariaConfig.Instance().IsColor(GarlariaConfig.Instance().GetLoadSettingValue("BgColor2"))) 
                {
                    return "BgColor2";
                }
            }
            // The remaining colour keys use one combined condition and IsColorOrNull instead of
            // IsRequired plus IsColor. Their getters likewise use ToColorOrNull.
            if (GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchBgColor") != null && !GarlariaConfig.Instance().IsColorOrNull(GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchBgColor"))) 
            {
                return "ExcelSearchBgColor";
            }
			// The foreground-colour keys have empty defaults, and the IsColorOrNull test is what
			// lets such a value pass when it comes from the file.
			if (GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchFrColor") != null && !GarlariaConfig.Instance().IsColorOrNull(GarlariaConfig.Instance().GetLoadSettingValue("ExcelSearchFrColor"))) 
            {
                return "ExcelSearchFrColor";
			}
			if (GarlariaConfig.Instance().GetLoadSettingValue("ExcelResultBgColor") != null && !GarlariaConfig.Instance().IsColorOrNull(GarlariaConfig.Instance().GetLoadSettingValue("ExcelResultBgColor"))) 
            {
                return "ExcelResultBgColor";
            }
			if (GarlariaConfig.Instance().GetLoadSettingValue("ExcelResultFrColor") != null && !GarlariaConfig.Instance().IsColorOrNull(GarlariaConfig.Instance().GetLoadSettingValue("ExcelResultFrColor"))) 
            {
                return "ExcelResultFrColor";
            }
			// The Word colour checks mirror the Excel ones in the same Search then Result, Bg then
			// Fr order.
			if (GarlariaConfig.Instance().GetLoadSettingValue("WordSearchBgColor") != null && !GarlariaConfig.Instance().IsColorOrNull(GarlariaConfig.Instance().GetLoadSettingValue("WordSearchBgColor"))) 
            {
                return "WordSearchBgColor";
			}
			if (GarlariaConfig.Instance().GetLoadSettingValue("WordSearchFrColor") != null && !GarlariaConfig.Instance().IsColorOrNull(GarlariaConfig.Instance().GetLoadSettingValue("WordSearchFrColor"))) 
            {
                return "WordSearchFrColor";
            }
			if (GarlariaConfig.Instance().GetLoadSettingValue("WordResultBgColor") != null && !GarlariaConfig.Instance().IsColorOrNull(GarlariaConfig.Instance().GetLoadSettingValue("WordResultBgColor")))
            {
                return "WordResultBgColor";
            }
			if (GarlariaConfig.Instance().GetLoadSettingValue("WordResultFrColor") != null && !GarlariaConfig.Instance().IsColorOrNull(GarlariaConfig.Instance().GetLoadSettingValue("WordResultFrColor"))) 
            {
                return "WordResultFrColor";
            }
            // Null means every key that was present passed. Absent keys are never reported, and
            // the history-list keys, TopPageUrl, IsDebug, TopPageDispFlg and Lang are not checked
            // at all.
            return null;
        }

        /// <summary>
        /// Reads through GetSettingVaue, not GetLoadSettingValue, so the getter sees the working
        /// settings rather than the raw values CheckInput inspected. The setter stores
        /// value.ToString(), so for example 2 is saved as "2".
        /// </summary>
        public static int ExcelSearchTypeIdx
        {
            get { return GarlariaConfig.Instance().ToInt( GarlariaConfig.Instance().GetSettingVaue("ExcelSearchTypeIdx"));}
            set { GarlariaConfig.Instance().SetSettingVaue("ExcelSearchTypeIdx", value.ToString()); }
        }

        /// <summary>
        /// Reads the history list with a size of 10, matching the LIST size registered for this key
        /// in InitDefault. The setter passes only the ListItem and no key name, so which list
        /// SetListItem updates depends on the value alone.
        /// </summary>
        public static ListItem ExcelSearchString
        {
            get
            {
                return GarlariaConfig.Instance().GetListItem("ExcelSearchString", 10);
            }
            set
            {
                GarlariaConfig.Instance().SetListItem(value);
            }
        }

        /// <summary>
        /// Same pattern as ExcelSearchString: read with size 10, and write the whole ListItem
        /// without a key.
        /// </summary>
        public static ListItem ExcelSearchFile
        {
            get
            {
                return GarlariaConfig.Instance().GetListItem("ExcelSearchFile", 10);
            }
            set
            {
                GarlariaConfig.Instance().SetListItem(value);
            }
        }

        /// <summary>
        /// The directory history works the same way as the string and file histories. It has order
        /// number 35 after the skipped run following ExcelSearchFile.
        /// </summary>
        public static ListItem ExcelSearchDir
        {
            get
            {
                return GarlariaConfig.Instance().GetListItem("ExcelSearchDir", 10);
            }
            set
            {
                GarlariaConfig.Instance().SetListItem(value);
            }
        }

        /// <summary>
        /// Reads the stored text through ToBool. The setter writes bool.ToString(), giving "True"
        /// or "False", the spelling the defaults already use.
        /// </summary>
        public static bool ExcelSearchSubDir
        {
            get { return GarlariaConfig.Instance().ToBool(GarlariaConfig.Instance().GetSettingVaue("ExcelSearchSubDir")); }
            set { GarlariaConfig.Instance().SetSettingVaue("ExcelSearchSubDir", value.ToString()); }
        }

        /// <summary>
        /// The setter writes the same "True"/"False" text that IsBool is asked to accept on the
        /// next load.
        /// </summary>
        public static bool ExcelSearchRegex
        {
            get { return GarlariaConfig.Instance().ToBool(GarlariaConfig.Instance().GetSettingVaue("ExcelSearchRegex")); }
            set { GarlariaConfig.Instance().SetSettingVaue("ExcelSearchRegex", value.ToString()); }
        }

        public static bool ExcelSearchUpperLower
        {
            get { return GarlariaConfig.Instance().ToBool( GarlariaConfig.Instance().GetSettingVaue("ExcelSearchUpperLower")); }
            set { GarlariaConfig.Instance().SetSettingVaue("ExcelSearchUpperLower", value.ToString()); }
        }

        /// <summary>
        /// Excel-only switch with no Word property counterpart in this class.
        /// </summary>
        public static bool ExcelSearchAllEqual
        {
            get { return GarlariaConfig.Instance().ToBool(GarlariaConfig.Instance().GetSettingVaue("ExcelSearchAllEqual")); }
            set { GarlariaConfig.Instance().SetSettingVaue("ExcelSearchAllEqual", value.ToString()); }
        }

        public static bool ExcelSearchText
        {
            get { return GarlariaConfig.Instance().ToBool(GarlariaConfig.Instance().GetSettingVaue("ExcelSearchText")); }
            set { GarlariaConfig.Instance().SetSettingVaue("ExcelSearchText", value.ToString()); }
        }

        /// <summary>
        /// Follows the ExcelSearchSubDir pattern: read through ToBool, write through
        /// bool.ToString().
        /// </summary>
        public static bool ExcelSearchFont
        {
            get { return GarlariaConfig.Instance().ToBool(GarlariaConfig.Instance().GetSettingVaue("ExcelSearchFont")); }
            set { GarlariaConfig.Instance().SetSettingVaue("ExcelSearchFont", value.ToString()); }
        }

        public static bool ExcelSearchTargetSheet
        {
            get { return GarlariaConfig.Instance().ToBool(GarlariaConfig.Instance().GetSettingVaue("ExcelSearchTargetSheet")); }
            set { GarlariaConfig.Instance().SetSettingVaue("ExcelSearchTargetSheet", value.ToString()); }
        }

        /// <summary>
        /// The only Excel target switch whose default is "True".
        /// </summary>
        public static bool ExcelSearchTargetCell
        {
            get { return GarlariaConfig.Instance().ToBool(GarlariaConfig.Instance().GetSettingVaue("ExcelSearchTargetCell")); }
            set { GarlariaConfig.Instance().SetSettingVaue("ExcelSearchTargetCell", value.ToString()); }
        }

        public static bool ExcelSearchTargetShape
        {
            get { return GarlariaConfig.Instance().ToBool(GarlariaConfig.Instance().GetSettingVaue("ExcelSearchTargetShape")); }
            set { GarlariaConfig.Instance().SetSettingVaue("ExcelSearchTargetShape", value.ToString()); }
        }

        /// <summary>
        /// Word search-string history, read with size 10 like the Excel lists. The setter again
        /// hands SetListItem only the ListItem.
        /// </summary>
        public static ListItem WordSearchString
        {
            get
            {
                return GarlariaConfig.Instance().GetListItem("WordSearchString", 10);
            }
            set
            {
                GarlariaConfig.Instance().SetListItem(value);
            }
        }

        /// <summary>
        /// Same pattern as WordSearchString.
        /// </summary>
        public static ListItem WordSearchFile
        {
            get
            {
                return GarlariaConfig.Instance().GetListItem("WordSearchFile", 10);
            }
            set
            {
                GarlariaConfig.Instance().SetListItem(value);
            }
        }

        /// <summary>
        /// Same pattern as WordSearchString, with order number 50 after the skipped run following
        /// WordSearchFile.
        /// </summary>
        public static ListItem WordSearchDir
        {
            get
            {
                return GarlariaConfig.Instance().GetListItem("WordSearchDir", 10);
            }
            set
            {
                GarlariaConfig.Instance().SetListItem(value);
            }
        }

        /// <summary>
        /// The Word boolean properties below mirror the Excel ones: ToBool on read, bool.ToString()
        /// on write.
        /// </summary>
        public static bool WordSearchSubDir
        {
            get { return GarlariaConfig.Instance().ToBool(GarlariaConfig.Instance().GetSettingVaue("WordSearchSubDir")); }
            set { GarlariaConfig.Instance().SetSettingVaue("WordSearchSubDir", value.ToString()); }
        }

        public static bool WordSearchRegex
        {
            get { return GarlariaConfig.Instance().ToBool(GarlariaConfig.Instance().GetSettingVaue("WordSearchRegex")); }
            set { GarlariaConfig.Instance().SetSettingVaue("WordSearchRegex", value.ToString()); }
        }

        public static bool WordSearchUpperLower
        {
            get { return GarlariaConfig.Instance().ToBool(GarlariaConfig.Instance().GetSettingVaue("WordSearchUpperLower")); }
            set { GarlariaConfig.Instance().SetSettingVaue("WordSearchUpperLower", value.ToString()); }
        }

        public static bool WordSearchFont
        {
            get { return GarlariaConfig.Instance().ToBool(GarlariaConfig.Instance().GetSettingVaue("WordSearchFont")); }
            set { GarlariaConfig.Instance().SetSettingVaue("WordSearchFont", value.ToString()); }
        }

        /// <summary>
        /// The only Word target switch whose default is "True".
        /// </summary>
        public static bool WordSearchTargetText
        {
            get { return GarlariaConfig.Instance().ToBool(GarlariaConfig.Instance().GetSettingVaue("WordSearchTargetText")); }
            set { GarlariaConfig.Instance().SetSettingVaue("WordSearchTargetText", value.ToString()); }
        }

        public static bool WordSearchTargetShape
        {
            get { return GarlariaConfig.Instance().ToBool(GarlariaConfig.Instance().GetSettingVaue("WordSearchTargetShape")); }
            set { GarlariaConfig.Instance().SetSettingVaue("WordSearchTargetShape", value.ToString()); }
        }

        /// <summary>
        /// Non-nullable colour read through ToColor, matching the IsRequired-plus-IsColor checks
        /// for this key. The setter turns the Color back into text with ToColorForString.
        /// </summary>
        public static System.Drawing.Color BgColor1
        {
            get { return GarlariaConfig.Instance().ToColor(GarlariaConfig.Instance().GetSettingVaue("BgColor1")); }
            set { GarlariaConfig.Instance().SetSettingVaue("BgColor1", GarlariaConfig.Instance().ToColorForString(value)); }
        }

        /// <summary>
        /// Same as BgColor1. The stored default here is the comma-separated numeric form, so
        /// ToColor is given that form unless a file or setter replaces it.
        /// </summary>
        public static System.Drawing.Color BgColor2
        {
            get { return GarlariaConfig.Instance().ToColor(GarlariaConfig.Instance().GetSettingVaue("BgColor2")); }
            set { GarlariaConfig.Instance().SetSettingVaue("BgColor2", GarlariaConfig.Instance().ToColorForString(value)); }
        }

        /// <summary>
        /// Nullable colour read through ToColorOrNull. The setter passes the Color? straight to
        /// ToColorForString, so the text stored for a null value is whatever that method returns
        /// for null.
        /// </summary>
        public static System.Drawing.Color? ExcelSearchBgColor
        {
            get { return  GarlariaConfig.Instance().ToColorOrNull(GarlariaConfig.Instance().GetSettingVaue("ExcelSearchBgColor")); }
            set { GarlariaConfig.Instance().SetSettingVaue("ExcelSearchBgColor", GarlariaConfig.Instance().ToColorForString(value)); }
        }

        /// <summary>
        /// Foreground counterpart of ExcelSearchBgColor. Its default is empty and it is read the
        /// same nullable way.
        /// </summary>
        public static System.Drawing.Color? ExcelSearchFrColor
        {
            get { return  GarlariaConfig.Instance().ToColorOrNull(GarlariaConfig.Instance().GetSettingVaue("ExcelSearchFrColor")); }
            set { GarlariaConfig.Instance().SetSettingVaue("ExcelSearchFrColor", GarlariaConfig.Instance().ToColorForString(value)); }
        }

        /// <summary>
        /// Same nullable read/write pair as ExcelSearchBgColor, for the result background.
        /// </summary>
        public static System.Drawing.Color? ExcelResultBgColor
        {
            get { return GarlariaConfig.Instance().ToColorOrNull(GarlariaConfig.Instance().GetSettingVaue("ExcelResultBgColor")); }
            set { GarlariaConfig.Instance().SetSettingVaue("ExcelResultBgColor", GarlariaConfig.Instance().ToColorForString(value)); }
        }

        /// <summary>
        /// Same nullable read/write pair, for the result foreground. Its default is "White".
        /// </summary>
        public static System.Drawing.Color? ExcelResultFrColor
        {
            get { return GarlariaConfig.Instance().ToColorOrNull(GarlariaConfig.Instance().GetSettingVaue("ExcelResultFrColor")); }
            set { GarlariaConfig.Instance().SetSettingVaue("ExcelResultFrColor", GarlariaConfig.Instance().ToColorForString(value)); }
        }

        /// <summary>
        /// Word colour properties mirror the Excel ones key for key.
        /// </summary>
        public static System.Drawing.Color? WordSearchBgColor
        {
            get { return GarlariaConfig.Instance().ToColorOrNull(GarlariaConfig.Instance().GetSettingVaue("WordSearchBgColor")); }
            set { GarlariaConfig.Instance().SetSettingVaue("WordSearchBgColor", GarlariaConfig.Instance().ToColorForString(value)); }
        }

        /// <summary>
        /// Default is empty, as with ExcelSearchFrColor, and it is read through ToColorOrNull.
        /// </summary>
        public static System.Drawing.Color? WordSearchFrColor
        {
            get { return  GarlariaConfig.Instance().ToColorOrNull(GarlariaConfig.Instance().GetSettingVaue("WordSearchFrColor")); }
            set { GarlariaConfig.Instance().SetSettingVaue("WordSearchFrColor", GarlariaConfig.Instance().ToColorForString(value)); }
        }

        /// <summary>
        /// Same nullable pattern. The default is "Blue".
        /// </summary>
        public static System.Drawing.Color? WordResultBgColor
        {
            get { return GarlariaConfig.Instance().ToColorOrNull(GarlariaConfig.Instance().GetSettingVaue("WordResultBgColor")); }
            set { GarlariaConfig.Instance().SetSettingVaue("WordResultBgColor", GarlariaConfig.Instance().ToColorForString(value)); }
        }

        /// <summary>
        /// The last colour key, with order number 66. Reads and writes follow the same
        /// ToColorOrNull / ToColorForString pair as the other nullable colours.
        /// </summary>
        public static System.Drawing.Color? WordResultFrColor
        {
            get { return GarlariaConfig.Instance().ToColorOrNull(GarlariaConfig.Instance().GetSettingVaue("WordResultFrColor")); }
            set { GarlariaConfig.Instance().SetSettingVaue("WordResultFrColor", GarlariaConfig.Instance().ToColorForString(value)); }
        }
    }
}
