/*
 * Holds the progress counts, the cancel flag and two display messages for an update run, and
 * computes the percentage for the progress bar.
 */
using System;
using System.IO;

namespace info.valdarix.DraroTec.data
{
    public class ProgressUpdateStatus
    {
        // singleton
        static ProgressUpdateStatus _instance = new ProgressUpdateStatus();

        /// <summary>
        /// 現在処理済数プロパティ
        /// </summary>
        public decimal NowCnt { get; set; }

        /// <summary>
        /// 全数プロパティ
        /// </summary>
        public decimal MaxCnt { get; set; }

        /// <summary>
        /// 更新前Noプロパティ
        /// </summary>
        public decimal CompRowNo { get; set; }

        /// <summary>
        /// 更新前項目値プロパティ
        /// </summary>
        public string CompValue { get; set; }

        /// <summary>
        /// キャンセルプロパティ
        /// </summary>
        public bool IsCancel { get; set; }

        /// <summary>
        /// Both messages start empty; SetStart fills only message 1, so message 2 stays empty until
        /// SetFileName is called.
        /// </summary>
        private string _message1 = string.Empty;
        private string _message2 = string.Empty;

        /// <summary>
        /// シングルトン
        /// </summary>
        /// <returns></returns>
        public static ProgressUpdateStatus Instance()
        {
            // Every call replaces the stored instance with a new one, so each caller gets zeroed
            // counts, empty messages and a cleared cancel flag, and objects from earlier calls are
            // no longer shared.
            _instance = new ProgressUpdateStatus();
            return _instance;
        }

        //privateなコンストラクタ
        private ProgressUpdateStatus()
        {
            System.Console.WriteLine("Statusのインスタンスを生成しました");
        }

        /// <summary>
        /// 処理開始前の進捗用メッセージ２を作成する
        /// </summary>
        public void SetStart()
        {
            // キャンセルフラグをクリア
            this.IsCancel = false;

            // ①ファイルを更新中です。
            this._message1 = "ファイルを更新中です。";
        }

        /// <summary>
        /// プログレスバーに表示する値を返します
        /// </summary>
        /// <returns>進捗度合い</returns>
        public int GetParcent()
        {
            // 初期化
            if ( MaxCnt == 0 )
            {
                return 0;
            }

            // Truncates toward zero: NowCnt 7 and MaxCnt 9 give 700 / 9 = 77.7..., returned as 77.
            // A MaxCnt of zero returns 0 before any division.
            return (int)System.Math.Truncate( NowCnt * 100 / MaxCnt );
        }

        /// <summary>
        /// プログレスバーに表示するファイル名をセットします
        /// </summary>
        /// <param name="fileName"></param>
        public void SetFileName(string fileName)
        {
            // Message 1 becomes a count such as "3 / 10", and message 2 keeps only the file name,
            // so "dir\a.xlsx" shows as "a.xlsx".
            this._message1 = this.NowCnt + " / " + this.MaxCnt;
            this._message2 = Path.GetFileName(fileName);
        }

        /// <summary>
        /// プログレスバーに表示する値を返します
        /// </summary>
        /// <returns>メッセージ１</returns>
        public string GetMessage1()
        {
            return this._message1;
        }
        /// <summary>
        /// プログレスバーに表示する値を返します
        /// </summary>
        /// <returns>メッセージ２</returns>
        public string GetMessage2()
        {
            return this._message2;
        }

    }
}
