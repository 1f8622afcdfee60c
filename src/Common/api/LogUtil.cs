/*
 * Logs messages through static methods on one shared instance that the static field initializer
 * creates. Each message is formatted with its level and the current time, written to the console,
 * added to a registered LogForm when one is set and the caller allows it, and kept in an in-memory
 * list. CreateLogFile writes that list to error.log. Until SetLogForm is called through
 * Instance(), messages reach only the console and the list.
 */
using info.valdarix.DraroTec.forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
#pragma warning disable CS1591

namespace info.valdarix.Common.api
{
    public class LogUtil
    {
        private static LogUtil Instance_ = new LogUtil();
        /// <summary>
        /// シングルトンパターン
        /// </summary>
        /// <returns></returns>
        public static LogUtil Instance()
        {
            if (Instance_ == null)
            {
                Instance_ = new LogUtil();
            }
            return Instance_;
        }
        private LogUtil()
        {
            // Nothing here clears the list, so it holds every message logged since start.
            FullLogList = new List<string>();
            Console.WriteLine("LogUtilのインスタンスを生成しました");
        }
        private info.valdarix.DraroTec.forms.LogForm LogForm_ = null;
        public void SetLogForm(LogForm form)
        {
            LogForm_ = form;
        }

        private List<string> FullLogList = null;

        public static void Debug(string msg, bool outForm = true)
        {
            Output("Debug", msg, outForm);
        }
        public static void Trace(string msg, bool outForm = true)
        {
            Output("Trace", msg, outForm);
        }

        public static void Info(string msg, bool outForm = true)
        {
            Output("Info", msg, outForm);
        }

        public static void Warn(string msg, bool outForm = true)
        {
            Output("Warn", msg, outForm);

        }

        public static void Error(string msg, bool outForm = true)
        {
            Output("Error", msg, outForm);
        }

        private static void Output(string level,string msg, bool outForm)
        {
            // For example, Info("saved") gives "[Info][" + current time in the current culture's
            // format + "][saved]".
            string outMsg = "[" + level + "][" + DateTime.Now.ToString() + "][" + msg + "]";
            Console.WriteLine(outMsg);
            if(Instance_.LogForm_!=null)
            {
                // outForm false keeps the message off the form only; the console and the list
                // still receive it.
                if (outForm)
                {
                    Instance_.LogForm_.AddLog(outMsg);
                }
            }
            if(Instance_.FullLogList!=null)
            {
                Instance_.FullLogList.Add(outMsg);
            }

        }

        public static void CreateLogFile()
        {
            // The StreamWriter(string) constructor overwrites error.log in the current working
            // directory and writes the whole history. The using block flushes and closes the file.
            using (StreamWriter sw = new StreamWriter("error.log"))
            {
                if (Instance_.FullLogList != null)
                {
                    foreach (string outMsg in Instance_.FullLogList)
                    {
                        sw.WriteLine(outMsg);
                    }

                }
            }
        }


    }
}
