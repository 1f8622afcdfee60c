/*
 * One shared progress record carries two messages, a current and a maximum count, and a cancel
 * flag. Instance creates it on first use and hands out the same object afterwards, so the worker
 * that writes it and whoever reads the reported progress see one state. SetStart resets the flag
 * and messages, SetFileName rewrites both messages for the file in hand, and GetParcent turns the
 * counts into a percentage.
 */
using System;
using System.IO;

namespace info.valdarix.Common.data
{
    public class ProgressStatus
    {
        /// <summary>
        /// Holds the one shared object; it stays null until the first Instance call creates it.
        /// </summary>
        private static ProgressStatus _progress;

        private string msg1;
        public string Msg1
        {
            get { return msg1; }
            set { msg1 = value; }
        }
        private string msg2;
        public string Msg2
        {
            get { return msg2; }
            set { msg2 = value; }
        }
        private decimal nowCnt;
        public decimal NowCnt
        {
            get { return nowCnt; }
            set { nowCnt = value; }
        }
        private decimal maxCnt;
        public decimal MaxCnt
        {
            get { return maxCnt; }
            set { maxCnt = value; }
        }
        private bool isCancel;
        public bool IsCancel
        {
            get { return isCancel; }
            set { isCancel = value; }
        }

        //
        // シングルトンパターンのCreator
        //
        public static ProgressStatus Instance()
        {
            if (_progress == null)
            {
                _progress = new ProgressStatus();
            }
            return _progress;
        }

        //
        // コンストラクタ
        //
        private ProgressStatus()
        {
            Console.WriteLine("Create ProgressStatus");
        }
        public void SetStart(string msg)
        {
            // Only the flag and messages are reset here; NowCnt and MaxCnt keep their old values
            // until the caller sets them.
            this.IsCancel = false;
            this.Msg1 = msg;
            this.Msg2 = string.Empty;
        }
        public int GetParcent()
        {
            // With no files, MaxCnt is 0, and this guard returns 0 instead of dividing by zero.
            if (this.MaxCnt == 0)
            {
                return 0;
            }
            // Decimal arithmetic, then truncation: NowCnt 2 and MaxCnt 3 give 200 / 3 = 66.66…,
            // reported as 66.
            return (int)Math.Truncate(this.NowCnt * 100 / this.MaxCnt);
        }
        public void SetFileName(string fileName)
        {
            // Replaces the start message with the count, for example "2 / 3".
            this.Msg1 = this.NowCnt + " / " + this.MaxCnt;
            // Only the file name is shown; the directory part of the path is dropped.
            this.Msg2 = Path.GetFileName(fileName);
        }
    }
}
