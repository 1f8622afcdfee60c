/*
 * Keeps one shared progress state for a search: a current and maximum count, a cancel flag and two
 * display messages. Every caller reaches the same object through Instance, because the constructor
 * is private and the static field is created only once. SetStart readies a run, and SetFileName
 * refreshes both messages for each item. GetParcent turns the counts into a percentage, and the
 * two getters hand the messages to a form.
 */
using System;
using System.IO;

namespace info.valdarix.DraroTec.data
{
    ///-------------------------------------------------------------------
    /// <summary>
    ///   検索時の状態を管理するクラス</summary>
    ///-------------------------------------------------------------------
    public class ProgressStatus
    {
        #region -- プロパティ

        private decimal _NowCnt;
        public decimal NowCnt
        {
            get { return _NowCnt; }
            set { _NowCnt = value; }
        }

        private decimal _MaxCnt;
        public decimal MaxCnt
        {
            get { return _MaxCnt; }
            set { _MaxCnt = value; }
        }

        private bool _IsCancel;
        public bool IsCancel
        {
            get { return _IsCancel; }
            set { _IsCancel = value; }
        }

        #endregion

        #region -- インスタンスの取得

        //Instanceメソッド経由で唯一のインスタンスを取得する
        public static ProgressStatus Instance()
        {
            // One instance lives for the whole process, so counts and messages carry over from one
            // run to the next unless something resets them.
            return thisInstance;
        }
        private static ProgressStatus thisInstance = new ProgressStatus();

        #endregion

        #region -- メンバ変数

        /// <summary>
        /// 表示するメッセージ(1行目)
        /// </summary>
        private string _Message1 = string.Empty;

        /// <summary>
        /// 表示するメッセージ(2行目)
        /// </summary>
        private string _Message2 = string.Empty;

        #endregion

        #region -- コンストラクタ

        // Status status = new Status(); はできない
        private ProgressStatus()
        {
            System.Console.WriteLine("Statusのインスタンスを生成しました");
        }

        #endregion

        #region -- メソッド

        ///-------------------------------------------------------------------
        /// <summary>開始の初期化処理を行う</summary>
        ///-------------------------------------------------------------------
        public void SetStart()
        {
            // Only IsCancel and the first message are reset here. NowCnt, MaxCnt and the second
            // message keep whatever the last run left, so Message2 still shows the last file name
            // until SetFileName runs again.
            this.IsCancel = false;
            this._Message1 = "ファイルを検索します。";
        }

        ///-------------------------------------------------------------------
        /// <summary>進捗状況を計算する</summary>
        ///-------------------------------------------------------------------
        public int GetParcent()
        {
            // A zero maximum returns 0 instead of dividing, because decimal division by zero
            // throws DivideByZeroException.
            if (MaxCnt == 0)
            { return 0; }
            // The percentage is truncated toward zero: NowCnt 3 and MaxCnt 8 give 300 / 8 = 37.5,
            // which is returned as 37.
            return (int)(Math.Truncate(NowCnt * 100 / MaxCnt));
        }

        ///-------------------------------------------------------------------
        /// <summary>
        ///   ファイル名メッセージをセットする</summary>
        /// <param name="fileName">ファイル名</param>
        ///-------------------------------------------------------------------
        public void SetFileName(string fileName)
        {
            // Message1 becomes the count pair, such as "3 / 8", and Message2 only the file name
            // part of the path, with any directories dropped.
            this._Message1 = NowCnt + " / " + MaxCnt;
            this._Message2 = System.IO.Path.GetFileName(fileName);
        }

        ///-------------------------------------------------------------------
        /// <summary>
        ///   進捗メッセージ１を算出する</summary>
        /// <returns>メッセージ</returns>
        ///-------------------------------------------------------------------
        public string GetMessage1()
        {
            return this._Message1;
        }

        ///-------------------------------------------------------------------
        /// <summary>
        ///   進捗メッセージ２を算出する</summary>
        /// <returns>メッセージ</returns>
        ///-------------------------------------------------------------------
        public string GetMessage2()
        {
            return this._Message2;
        }
        #endregion


    }
}
