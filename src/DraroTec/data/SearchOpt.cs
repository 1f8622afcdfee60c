/*
 * Collects the settings for one search, then classifies it by a text tag in SearchType. The
 * constructor fixes the file list, folder, subfolder flag and target version, and one of
 * SetSearchStr, SetSearchNum or SetSearchDate then picks the mode by writing "String", "Number" or
 * "Date". A failed parse writes "Error" instead. Each setter overwrites only its own fields, so
 * values from an earlier call stay in place. GetSearchDirList splits the semicolon-separated
 * SearchFile into trimmed entries. GetSearchKeyToString renders the key for display, turning date
 * parts into a wildcard pattern.
 */
namespace info.valdarix.DraroTec.data
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// DraroTecのFind機能用の検索オプション定義クラス
    /// </summary>
    public class SearchOpt
    {
        /// <summary>検索タイプ</summary>
        private string searchType;

        /// <summary>検索文字列</summary>
        private string searchKey;

        /// <summary>検索数値</summary>
        private double searchKeyNum;

        /// <summary>検索年</summary>
        private int? searchYear;

        /// <summary>検索月</summary>
        private int? searchMonth;

        /// <summary>検索日</summary>
        private int? searchDate;

        /// <summary>検索時</summary>
        private int? searchHour;

        /// <summary>検索分</summary>
        private int? searchMin;

        /// <summary>検索秒</summary>
        private int? searchSec;

        /// <summary>検索対象のファイル</summary>
        private string searchFile;

        /// <summary>検索対象のフォルダ</summary>
        private string searchDir;

        /// <summary>サブフォルダ検索</summary>
        private bool subDir;

        /// <summary>正規表現</summary>
        private bool isRegex;

        /// <summary>大文字小文字区別する</summary>
        private bool isUpperAndLower;

        /// <summary>セルを完全一致で検索する</summary>
        private bool isCellEq;

        /// <summary>Cellの内容（文字列）取得する</summary>
        private bool isGetText;

        /// <summary>Shapeのフォント情報を取得する</summary>
        private bool isGetFont;

        /// <summary>検索対象のExcelVersion。</summary>
        private SearchTarget target;

        /// <summary>検索タイプ</summary>
        public string SearchType
        {
            // Holds "String", "Number", "Date" or "Error" as written by the Set methods, and null
            // until one of them runs. GetSearchKeyToString compares it against the exact text
            // "Date", so any change to these literals must be matched there.
            get
            {
                return this.searchType;
            }

            set
            {
                this.searchType = value;
            }
        }

        /// <summary>検索文字列</summary>
        public string SearchKey
        {
            get
            {
                return this.searchKey;
            }

            set
            {
                this.searchKey = value;
            }
        }

        /// <summary>検索数値</summary>
        public double SearchKeyNum
        {
            // Written only by SetSearchNum, so it stays at the double default 0 in string and date
            // searches. It also reads 0 after a failed parse, which makes it match a real search
            // for 0 unless SearchType is checked first.
            get
            {
                return this.searchKeyNum;
            }

            set
            {
                this.searchKeyNum = value;
            }
        }

        /// <summary>検索年</summary>
        public int? SearchYear
        {
            // A null part means no constraint on that part, and GetSearchKeyToString renders it as
            // "*". int.Parse applies no range check, so a month of "13" is stored as 13.
            get
            {
                return this.searchYear;
            }

            set
            {
                this.searchYear = value;
            }
        }

        /// <summary>検索月</summary>
        public int? SearchMonth
        {
            get
            {
                return this.searchMonth;
            }

            set
            {
                this.searchMonth = value;
            }
        }

        /// <summary>検索日</summary>
        public int? SearchDate
        {
            get
            {
                return this.searchDate;
            }

            set
            {
                this.searchDate = value;
            }
        }

        /// <summary>検索時</summary>
        public int? SearchHour
        {
            get
            {
                return this.searchHour;
            }

            set
            {
                this.searchHour = value;
            }
        }

        /// <summary>検索分</summary>
        public int? SearchMin
        {
            get
            {
                return this.searchMin;
            }

            set
            {
                this.searchMin = value;
            }
        }

        /// <summary>検索秒</summary>
        public int? SearchSec
        {
            get
            {
                return this.searchSec;
            }

            set
            {
                this.searchSec = value;
            }
        }

        /// <summary>検索対象のファイル</summary>
        public string SearchFile
        {
            // May hold several entries separated by ';'. GetSearchDirList splits this value, not
            // SearchDir.
            get
            {
                return this.searchFile;
            }

            set
            {
                this.searchFile = value;
            }
        }

        /// <summary>検索対象のフォルダ</summary>
        public string SearchDir
        {
            get
            {
                return this.searchDir;
            }

            set
            {
                this.searchDir = value;
            }
        }

        /// <summary>サブフォルダ検索</summary>
        public bool IsSubDir
        {
            get
            {
                return this.subDir;
            }

            set
            {
                this.subDir = value;
            }
        }

        /// <summary>正規表現</summary>
        public bool IsRegex
        {
            get
            {
                return this.isRegex;
            }

            set
            {
                this.isRegex = value;
            }
        }

        /// <summary>大文字小文字区別する</summary>
        public bool IsUpperAndLower
        {
            get
            {
                return this.isUpperAndLower;
            }

            set
            {
                this.isUpperAndLower = value;
            }
        }

        /// <summary>
        /// セルを完全一致で検索する。
        /// </summary>
        public bool IsCellEq
        {
            get
            {
                return this.isCellEq;
            }

            set
            {
                this.isCellEq = value;
            }
        }

        /// <summary>
        /// Cellの内容（文字列）取得する。
        /// </summary>
        public bool IsGetText
        {
            get
            {
                return this.isGetText;
            }

            set
            {
                this.isGetText = value;
            }
        }

        /// <summary>
        /// Shapeのフォント情報を取得する。
        /// </summary>
        public bool IsGetFont
        {
            get
            {
                return this.isGetFont;
            }

            set
            {
                this.isGetFont = value;
            }
        }

        /// <summary>検索対象のExcelVersion。</summary>
        public SearchTarget Target
        {
            get
            {
                return this.target;
            }

            set
            {
                this.target = value;
            }
        }

        /// <summary>
        /// コンストラクタ（共通）
        /// </summary>
        /// <param name="searchFile">検索対象</param>
        /// <param name="searchDir">検索するフォルダ</param>
        /// <param name="subDir">サブフォルダ</param>
        /// <param name="target">ExcelVersion</param>
        public SearchOpt(string searchFile, string searchDir, bool subDir, SearchTarget target)
        {
            // 検索対象(File)
            this.SearchFile = searchFile;

            // 検索対象(Directory)
            this.SearchDir = searchDir;

            // サブディレクトリも再帰的に検索
            this.IsSubDir = subDir;

            // 検索対象のExcelVersion。
            this.Target = target;
        }

        /// <summary>
        /// 文字検索用コンストラクタ
        /// </summary>
        /// <param name="searchKey">検索文字列,省略時は全てを対象</param>
        /// <param name="isRegex">正規表現かどうか</param>
        /// <param name="isUpperAndLower">大文字の小文字を区別するかどうか</param>
        /// <param name="isCellEq">Cellを完全一致で検索する</param>
        /// <param name="isGetText">Cellの内容（文字列）取得する</param>
        /// <param name="isGetFont">Shapeのフォント情報を取得する</param>
        public void SetSearchStr(string searchKey, bool isRegex, bool isUpperAndLower, bool isCellEq, bool isGetText, bool isGetFont)
        {
            // 検索タイプ
            this.SearchType = "String";

            // 検索文字列
            this.SearchKey = searchKey;

            // 正規表現かどうか
            this.IsRegex = isRegex;

            // 大文字の小文字を区別するかどうか
            this.IsUpperAndLower = isUpperAndLower;

            // Cellを完全一致で検索する
            this.IsCellEq = isCellEq;

            // Cellの内容（文字列）取得する
            this.IsGetText = isGetText;

            // Shapeのフォント情報を取得する
            this.IsGetFont = isGetFont;
        }

        /// <summary>
        /// 文字検索用コンストラクタ
        /// </summary>
        /// <param name="searchKey">検索文字列,省略時は全てを対象</param>
        /// <param name="isRegex">正規表現かどうか</param>
        /// <param name="isUpperAndLower">大文字の小文字を区別するかどうか</param>
        public void SetSearchStr(string searchKey, bool isRegex, bool isUpperAndLower)
        {
            // Unlike the six-argument overload, this one leaves IsCellEq, IsGetText and IsGetFont
            // untouched. On a new object they stay false; after an earlier six-argument call they
            // keep its values.
            this.SearchType = "String";

            // 検索文字列
            this.SearchKey = searchKey;

            // 正規表現かどうか
            this.IsRegex = isRegex;

            // 大文字の小文字を区別するかどうか
            this.IsUpperAndLower = isUpperAndLower;
        }

        /// <summary>
        /// 数値検索用コンストラクタ
        /// </summary>
        /// <param name="searchKey">検索数値,省略時は全てを対象</param>
        public void SetSearchNum(string searchKey)
        {
            // The raw text is kept in SearchKey even when parsing succeeds, so display shows what
            // was typed. For example, "12.50" is kept as text while SearchKeyNum becomes 12.5.
            this.SearchType = "Number";

            this.SearchKey = searchKey;

            // double.Parse throws on null, on empty text and on non-numeric text. All of these
            // land in the catch, so an empty key yields "Error" here, whereas SetSearchDate treats
            // an empty part as unconstrained.
            try
            {
                // 検索数値を保持
                this.SearchKeyNum = double.Parse(searchKey);
            }
            catch (Exception)
            {
                // 数値に変換できない場合は0をセットして異常通知
                this.SearchKeyNum = 0;
                // This replaces the "Number" written above, so callers detect the failure only
                // through SearchType.
                this.SearchType = "Error";
            }
        }

        /// <summary>
        /// 日付検索用コンストラクタ
        /// </summary>
        /// <param name="searchYear">検索年,省略時は全てを対象</param>
        /// <param name="searchMonth">検索月,省略時は全てを対象</param>
        /// <param name="searchDate">検索日,省略時は全てを対象</param>
        /// <param name="searchHour">検索時,省略時は全てを対象</param>
        /// <param name="searchMin">検索分,省略時は全てを対象</param>
        /// <param name="searchSec">検索秒,省略時は全てを対象</param>
        public void SetSearchDate(string searchYear, string searchMonth, string searchDate, string searchHour, string searchMin, string searchSec)
        {
            // 検索文字列を数値に修正
            try
            {
                // 検索タイプ
                this.SearchType = "Date";

                // 検索YYYYの作成
                this.SearchYear = string.IsNullOrEmpty(searchYear) ? (int?)null : int.Parse(searchYear);

                // 検索MMの作成
                this.SearchMonth = string.IsNullOrEmpty(searchMonth) ? (int?)null : int.Parse(searchMonth);

                // 検索DDの作成
                this.SearchDate = string.IsNullOrEmpty(searchDate) ? (int?)null : int.Parse(searchDate);

                // 検索HHの作成
                this.SearchHour = string.IsNullOrEmpty(searchHour) ? (int?)null : int.Parse(searchHour);

                // 検索MMの作成（分：min）
                this.SearchMin = string.IsNullOrEmpty(searchMin) ? (int?)null : int.Parse(searchMin);

                // 検索SSの作成（秒：sec）
                this.SearchSec = string.IsNullOrEmpty(searchSec) ? (int?)null : int.Parse(searchSec);
            }
            catch (Exception)
            {
                // 数値に変換できない場合は0検索にして異常通知
                this.SearchYear = 0;
                // The parts are parsed in order and the first failure skips the rest, so every
                // part is reset to 0 rather than left half-filled. For example, ("2020", "5x", …)
                // parses the year as 2020 and then throws on the month; the catch sets the year
                // back to 0 along with the others. The zeros are non-null, so they no longer mean
                // "any".
                this.SearchMonth = 0;
                this.SearchDate = 0;
                this.SearchHour = 0;
                this.SearchMin = 0;
                this.SearchSec = 0;

                // 検索タイプ
                this.SearchType = "Error";
            }
        }

        /// <summary>
        /// 全情報文文字列化メソッド
        /// </summary>
        /// <returns>全情報文文字列</returns>
        public override string ToString()
        {
            // Covers only the key, the file list, the folder and three flags; SearchType and the
            // date parts are left out. Booleans print as "True"/"False", e.g.
            // "[abc][a.xlsx][dir][True][False][False]".
            return "[" + this.SearchKey + "][" + this.SearchFile + "][" + this.SearchDir + "][" + this.IsSubDir + "][" + this.IsRegex + "][" + this.IsUpperAndLower + "]";
        }

        /// <summary>
        /// 検索対象フォルダリスト生成
        /// </summary>
        /// <returns>検索対象フォルダリスト</returns>
        public List<string> GetSearchDirList()
        {
            // Never returns null, and a null SearchFile gives an empty list.
            List<string> ret = new List<string>();

            // 検索対象がなければ終了
            if (this.SearchFile == null)
            {
                return ret;
            }

            // Split keeps empty pieces, and Trim does not remove them. For example, "a.xlsx;
            // ;b.xlsx;" becomes "a.xlsx", "", "b.xlsx", "", so callers receive empty entries.
            string[] list = this.SearchFile.Split(';');

            foreach (string v in list)
            {
                ret.Add(v.Trim());
            }

            return ret;
        }

        /// <summary>
        /// 検索対象となった文字列の取得
        /// </summary>
        /// <returns>検索対象文字列</returns>
        public string GetSearchKeyToString()
        {
            // Only an exact "Date" takes the formatted path; "String", "Number" and "Error" all
            // return SearchKey as it is.
            if (this.SearchType == "Date")
            {
                System.Text.StringBuilder sbFilterDate = new System.Text.StringBuilder();
                if (this.SearchYear != null || this.SearchMonth != null || this.SearchDate != null)
                {
                    // 年
                    sbFilterDate.Append(this.SearchYear != null ? this.SearchYear.ToString() : "*").Append("/");

                    // 月
                    sbFilterDate.Append(this.SearchMonth != null ? this.SearchMonth.ToString() : "*").Append("/");

                    // 日
                    sbFilterDate.Append(this.SearchDate != null ? this.SearchDate.ToString() : "*");
                }

                System.Text.StringBuilder sbFilterTime = new System.Text.StringBuilder();
                // Works the same way for the time half: hour 9 and second 5 with no minute give
                // "9:*:5".
                if (this.SearchHour != null || this.SearchMin != null || this.SearchSec != null)
                {
                    // 時
                    sbFilterTime.Append(this.SearchHour != null ? this.SearchHour.ToString() : "*").Append(":");

                    // 分
                    sbFilterTime.Append(this.SearchMin != null ? this.SearchMin.ToString() : "*").Append(":");

                    // 秒
                    sbFilterTime.Append(this.SearchSec != null ? this.SearchSec.ToString() : "*");
                }

                if (sbFilterDate.Length != 0 && sbFilterTime.Length != 0)
                {
                    return sbFilterDate.ToString() + " " + sbFilterTime.ToString();
                }
                else
                {
                    return sbFilterDate.ToString() + sbFilterTime.ToString();
                }
            }
            else
            {
                // Returns the stored text unchanged, which may be null if no Set method has
                // written it.
                return this.SearchKey;
            }
        }
    }
}
