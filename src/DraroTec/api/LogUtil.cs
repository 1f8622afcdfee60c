using System;
using info.valdarix.DraroTec.forms;
using System.Collections.Generic;

namespace info.valdarix.DraroTec.api
{
    /// <summary>
    /// ログユーティリティ
    /// </summary>
    public class LogUtil
    {
        /// <summary>
        /// 自身のオブジェクト
        /// </summary>
        static LogUtil SELF = new LogUtil();

        /// <summary>
        /// ログ画面のオブジェクト
        /// </summary>
        private LogForm LogForm;

        /// <summary>
        /// ログのリスト
        /// </summary>
        private List<string> LogList;

        /// <summary>
        /// インスタンス
        /// </summary>
        /// <returns>LogUtilのインスタンス</returns>
        public static LogUtil Instance()
        {
            // SELF is already set by its static initializer, so this branch only runs if that
            // field is later cleared.
            if (SELF == null)
            {
                SELF = new LogUtil();
            }

            return SELF;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private LogUtil()
        {
            // The list must exist before the first Output call, because Output adds every line to
            // it.
            LogList = new List<string>();
            Console.WriteLine("LogUtilのインスタンスを生成しました");
        }

        /// <summary>
        /// ログ画面のオブジェクトをセット
        /// </summary>
        /// <param name="form">LogForm</param>
        public void SetLogForm(LogForm form)
        {
            this.LogForm = form;
        }

        /// <summary>
        /// ログ出力(debug)
        /// </summary>
        /// <param name="msg">ログメッセージ</param>
        /// <param name="outForm">画面出力フラグ</param>
        public static void Debug(string msg, bool outForm = true)
        {
            Output("Debug", msg, outForm);
        }

        /// <summary>
        /// ログ出力(trace)
        /// </summary>
        /// <param name="msg">ログメッセージ</param>
        /// <param name="outForm">画面出力フラグ</param>
        public static void Trace(string msg, bool outForm = true)
        {
            Output("Trace", msg, outForm);
        }

        /// <summary>
        /// ログ出力(Info)
        /// </summary>
        /// <param name="msg">ログメッセージ</param>
        /// <param name="outForm">画面出力フラグ</param>
        public static void Info(string msg, bool outForm = true)
        {
            Output("Info", msg, outForm);
        }

        /// <summary>
        /// ログ出力(Warn)
        /// </summary>
        /// <param name="msg">ログメッセージ</param>
        /// <param name="outForm">画面出力フラグ</param>
        public static void Warn(string msg, bool outForm = true)
        {
            Output("Warn", msg, outForm);
        }

        /// <summary>
        /// ログ出力(Error)
        /// </summary>
        /// <param name="msg">ログメッセージ</param>
        /// <param name="outForm">画面出力フラグ</param>
        public static void Error(string msg, bool outForm = true)
        {
            Output("Error", msg, outForm);
        }

        /// <summary>
        /// ログ出力の個別実装
        /// </summary>
        /// <param name="level">ログレベル</param>
        /// <param name="msg">ログメッセージ</param>
        /// <param name="outForm">画面出力フラグ</param>
        private static void Output(string level, string msg, bool outForm)
        {
            // Each line has the form [level][timestamp][msg]; the timestamp comes from
            // DateTime.Now.ToString(), so its layout follows the current culture.
            string outMsg = "[" + level + "][" + DateTime.Now.ToString() + "][" + msg + "]";

            // Every line goes to the console whatever outForm says; outForm only decides whether
            // the log window also gets it.
            Console.WriteLine(outMsg);

            // The log window is optional. Until SetLogForm is called, lines reach only the console
            // and the memory list.
            if (SELF.LogForm != null)
            {
                if (outForm)
                {
                    SELF.LogForm.AddLog(outMsg);
                }
            }

            // The memory list keeps every line for as long as the process runs, whether or not it
            // was shown in the window, so CreateLogFile can write the full history.
            if (SELF.LogList != null)
            {
                SELF.LogList.Add(outMsg);
            }
        }

        /// <summary>
        /// ログファイルの生成
        /// </summary>
        public static void CreateLogFile()
        {
            // The file is created in the current working directory, and any existing file is
            // overwritten rather than appended to.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter("GarlariaDiffex.log"))
            {
                if (SELF.LogList != null)
                {
                    foreach (string s in SELF.LogList)
                    {
                        sw.WriteLine(s);
                    }
                }
            }
        }
    }
}
