/*
 * Parses a list of command-line arguments into the settings for an Excel or Word search run. The
 * constructor seeds two dictionaries with every recognized switch and its default: one for text
 * values and one for on/off flags. The typed properties read straight from these dictionaries.
 * AnalyzeParam makes two passes over the arguments: the first applies the /excel or /word mode
 * defaults, and the second reads each recognized switch's value from the argument after it. Call
 * AnalyzeParam before reading the properties, or they return only the defaults.
 */
using System;
using System.Collections.Generic;
using info.valdarix.DraroTec.data;

namespace info.valdarix.DraroTec.api
{
    //引数解析用のクラス
    public class CommandParameter
    {
        //コマンドパラメーター用の定数
        private static class TEXT
        {
            /// <summary>
            /// Arguments are lowered with ToLower before they are compared, so every switch name
            /// here must stay lowercase or it can never match.
            /// </summary>
            public const string COMMAND_EXCEL = "/excel";
            public const string COMMAND_WORD = "/word";
            public const string PRM_STRING = "/s";
            public const string PRM_FILE = "/f";
            public const string PRM_DIR = "/d";
            public const string PRM_SUBDIR = "/sd";
            public const string PRM_REGEX = "/rg";
            public const string PRM_UPPERLOWER = "/ul";
            public const string PRM_FULLMACTH = "/fm";
            public const string PRM_GETTEXT = "/gt";
            public const string PRM_GETFONT = "/gf";
            public const string PRM_GETCOLOR = "/gc";
            public const string PRM_GETBGCOLOR = "/bc";
            public const string PRM_SHEET = "/sh";
            public const string PRM_CELL = "/cl";
            public const string PRM_SHAPE = "/sp";
            public const string PRM_TEXT = "/tx";
            /// <summary>
            /// Values are compared after ToUpper, so ON and OFF must stay uppercase; "on", "Off"
            /// and "oN" all match.
            /// </summary>
            public const string ON = "ON";
            public const string OFF = "OFF";
        }

        //Excelの抽出を実行する
        public bool PrmExeExcel { get; set; }
        //Wordの抽出を実行する
        public bool PrmExeWord { get; set; }
        //PrmString
        public string PrmString { get { return commandDic[TEXT.PRM_STRING]; } }
        //PrmFile
        public string PrmFile { get { return commandDic[TEXT.PRM_FILE]; } }
        //PrmDir
        public string PrmDir { get { return commandDic[TEXT.PRM_DIR]; } }
        //PrmSubDir
        public bool PrmSubDir { get { return commandDicBool[TEXT.PRM_SUBDIR]; } }
        //PrmRegex
        public bool PrmRegex { get { return commandDicBool[TEXT.PRM_REGEX]; } }
        //PrmUpperLower
        public bool PrmUpperLower { get { return commandDicBool[TEXT.PRM_UPPERLOWER]; } }
        //PrmFullMacth
        public bool PrmFullMacth { get { return commandDicBool[TEXT.PRM_FULLMACTH]; } }
        //PrmGetText
        public bool PrmGetText { get { return commandDicBool[TEXT.PRM_GETTEXT]; } }
        //PrmGetFont
        public bool PrmGetFont { get { return commandDicBool[TEXT.PRM_GETFONT]; } }
        //PrmGetColor
        public bool PrmGetColor { get { return commandDicBool[TEXT.PRM_GETCOLOR]; } }
        //PrmGetBgColor
        public bool PrmGetBgColor { get { return commandDicBool[TEXT.PRM_GETBGCOLOR]; } }
        //PrmSheet
        public bool PrmSheet { get { return commandDicBool[TEXT.PRM_SHEET]; } }
        //PrmCell
        public bool PrmCell { get { return commandDicBool[TEXT.PRM_CELL]; } }
        //PrmShape
        public bool PrmShape { get { return commandDicBool[TEXT.PRM_SHAPE]; } }
        //PrmText
        public bool PrmText { get { return commandDicBool[TEXT.PRM_TEXT]; } }

        //コマンドパラメーター用のフィールド　項目,値
        private Dictionary<string, string> commandDic;
        //コマンドパラメーター用のフィールド 項目,フラグ
        private Dictionary<string, Boolean> commandDicBool;

        //コンストラクタ
        public CommandParameter()
        {
            // Both modes stay false unless AnalyzeParam sees /excel or /word.
            PrmExeExcel = false;
            PrmExeWord = false;

            // Every switch must be seeded here. AnalyzeParam recognizes switches only by
            // ContainsKey on these dictionaries, and the property getters index them directly, so
            // a missing key would throw KeyNotFoundException on read.
            commandDic = new Dictionary<string, string>();
            commandDic.Add(TEXT.PRM_STRING, string.Empty);
            commandDic.Add(TEXT.PRM_FILE, string.Empty);
            commandDic.Add(TEXT.PRM_DIR, string.Empty);

            commandDicBool = new Dictionary<string, bool>();
            // Subdirectory search is the only flag that defaults to on.
            commandDicBool.Add(TEXT.PRM_SUBDIR, true);
            commandDicBool.Add(TEXT.PRM_REGEX, false);
            commandDicBool.Add(TEXT.PRM_UPPERLOWER, false);
            commandDicBool.Add(TEXT.PRM_FULLMACTH, false);
            commandDicBool.Add(TEXT.PRM_GETTEXT, false);
            commandDicBool.Add(TEXT.PRM_GETFONT, false);
            commandDicBool.Add(TEXT.PRM_GETCOLOR, false);
            commandDicBool.Add(TEXT.PRM_GETBGCOLOR, false);
            commandDicBool.Add(TEXT.PRM_SHEET, false);
            commandDicBool.Add(TEXT.PRM_CELL, false);
            commandDicBool.Add(TEXT.PRM_SHAPE, false);
            commandDicBool.Add(TEXT.PRM_TEXT, false);
        }

        // コマンド引数解析
        public void AnalyzeParam(List<String> args)
        {
            //初期化
            for (int i = 0; i < args.Count; i++)
            {
                // This pass runs before the value pass so the mode's file pattern and its cell and
                // text flags act as defaults that later explicit /f, /cl or /tx arguments
                // override. If both /excel and /word appear, the later one wins.
                string arg = args[i].ToLower();
                if (arg == TEXT.COMMAND_EXCEL)
                {
                    PrmExeExcel = true;
                    PrmExeWord = false;
                    //ファイルだったら拡張子固定
                    commandDic[TEXT.PRM_FILE] = DraroTecConst.TEXT.DEFAULT_EXT_EXCEL;
                    //セルON
                    commandDicBool[TEXT.PRM_CELL] = true;
                    //文章OFF
                    commandDicBool[TEXT.PRM_TEXT] = false;
                }
                if (arg == TEXT.COMMAND_WORD)
                {
                    PrmExeExcel = false;
                    PrmExeWord = true;
                    //ファイルだったら拡張子固定
                    commandDic[TEXT.PRM_FILE] = DraroTecConst.TEXT.DEFAULT_EXT_WORD;
                    //セルOFF
                    commandDicBool[TEXT.PRM_CELL] = false;
                    //文章ON
                    commandDicBool[TEXT.PRM_TEXT] = true;
                }
            }

            // For example, "/s Foo /rg /ul off" sets /s to "Foo", sets /rg on because a flag
            // switch follows it, and sets /ul off.
            for (int i = 0; i < args.Count; i++)
            {
                string arg = args[i].ToLower();
                bool isMatch = false;
                // /excel, /word and stray values are not dictionary keys, so this pass skips them.
                if (commandDic.ContainsKey(arg) || commandDicBool.ContainsKey(arg))
                {
                    isMatch = true;
                }
                // A switch with no following argument keeps its current value. A switch followed
                // by a text switch such as /s or /f is also left unchanged, and that next argument
                // is examined on the following iteration.
                if (isMatch && i + 1 < args.Count)
                {
                    //次の引数がコマンドだったら、ブール用の値として扱う
                    string opArg = args[i + 1];
                    //次の引数がコマンドだったら受け入れない
                    if (!commandDic.ContainsKey(opArg.ToLower()))
                    {
                        //次の引数がブールに関する引数だったらスルーする
                        if (commandDicBool.ContainsKey(opArg.ToLower()))
                        {
                            // A bare flag followed by another flag switch is turned on without
                            // consuming the next argument, so "/rg /ul on" sets /rg and still lets
                            // /ul read "on".
                            commandDicBool[arg] = true;
                        }
                        else
                        {
                            //次の引数のチェック
                            if (commandDic.ContainsKey(arg))
                            {
                                // The value keeps its original case, because only the comparison
                                // copy was lowered.
                                commandDic[arg] = opArg;
                            }
                            if (commandDicBool.ContainsKey(arg))
                            {
                                // Any value other than ON or OFF, such as "yes", leaves the flag
                                // unchanged, yet the value is still consumed below.
                                if (opArg.ToUpper() == TEXT.ON)
                                {
                                    commandDicBool[arg] = true;
                                }
                                else if (opArg.ToUpper() == TEXT.OFF)
                                {
                                    commandDicBool[arg] = false;
                                }
                            }
                            // Skips the value just consumed so it is not examined as a switch on
                            // the next iteration.
                            i++;
                        }
                    }
                }
            }
        }
    }
}
