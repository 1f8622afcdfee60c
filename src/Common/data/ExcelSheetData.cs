/*
 * Holds one sheet's cell values with its column widths and row heights, and can also present them
 * with hidden columns and rows removed. A column counts as hidden when its width is 0, and a row
 * when its height is 0. AnalyzeDispPosition builds four index maps that link raw positions to
 * collapsed display positions. While IsUnDispNoTarget is true, the rngData, rowCnt, lineCnt and
 * lineWidth getters return collapsed results built from those maps, so AnalyzeDispPosition must
 * run before they are read. The setters always store raw values.
 */
using System;
using System.Collections.Generic;

namespace info.valdarix.Common.data
{
    /// <summary>
    /// シートデータ
    /// </summary>
    public class ExcelSheetData
    {
        /// <summary>
        /// 該当する行、また列が存在しない場合の設定値
        /// </summary>
        public const int NO_DATA = -1;

        /// <summary>
        /// 表示しないセルを未表示にするか無視するかのフラグ
        /// Trueの場合、表示しないセルの行と列を詰めて表示する
        /// </summary>
        public bool IsUnDispNoTarget;

        /// <summary>
        /// Excelのインデックス
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// シートの表示形式
        /// </summary>
        public string DispFormat { get; set; }

        /// <summary>
        /// シート名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Raw cells, read by GetDispRngData as [row, line] for every row below m_rowCnt and line
        /// below m_lineCnt, so the array must cover at least that range from index 0.
        /// </summary>
        private object[,] m_rngData;
        private int m_rowCnt;
        private int m_lineCnt;
        private List<double> m_lineWidth;

        /// <summary>
        /// セル内容
        /// </summary>
        public object[,] rngData
        {
            // In collapsed mode each read builds a new array, so writes into it never reach the
            // stored data; in raw mode the stored array itself is returned.
            get
            {
                if (IsUnDispNoTarget)
                {
                    return GetDispRngData();
                }
                else
                {
                    return m_rngData;
                }
            }
            set
            {
                m_rngData = value;
            }
        }

        /// <summary>
        /// 開始行
        /// </summary>
        private int m_startRow;

        public int startRow
        {
            get
            {
                return m_startRow;
            }
            set
            {
                m_startRow = value;
            }
        }

        /// <summary>
        /// 開始列
        /// </summary>
        private int m_startLine;

        public int startLine
        {
            get
            {
                return m_startLine;
            }
            set
            {
                m_startLine = value;
            }
        }

        /// <summary>
        /// 行数
        /// </summary>
        public int rowCnt
        {
            // The collapsed count is the length of ExcelRowIdxMap, so it reflects the counts and
            // heights as they were when AnalyzeDispPosition last ran.
            get
            {
                if (IsUnDispNoTarget)
                {
                    return GetDispRowCnt();
                }
                else
                {
                    return m_rowCnt;
                }
            }
            set
            {
                m_rowCnt = value;
            }
        }

        /// <summary>
        /// 列数
        /// </summary>
        public int lineCnt
        {
            // The collapsed count is the length of ExcelLineIdxMap, with the same dependence on
            // AnalyzeDispPosition as rowCnt.
            get
            {
                if (IsUnDispNoTarget)
                {
                    return GetDispLineCnt();
                }
                else
                {
                    return m_lineCnt;
                }
            }
            set
            {
                m_lineCnt = value;
            }
        }

        /// <summary>
        /// 列幅情報
        /// </summary>
        public List<double> lineWidth
        {
            // Collapsed mode returns a new list holding only the nonzero widths, e.g. [10, 0, 5]
            // gives [10, 5]. It walks the whole stored list, not just the first m_lineCnt entries.
            get
            {
                if (IsUnDispNoTarget)
                {
                    List<double> unDispList = new List<double>();
                    foreach(double width in m_lineWidth)
                    {
                        if (width != 0)
                        {
                            unDispList.Add(width);
                        }
                    }
                    return unDispList;
                }
                else
                {
                    return m_lineWidth;
                }
                
            }
            set
            {
                m_lineWidth = value;
            }
        }

        /// <summary>
        /// 行高さ情報
        /// </summary>
        private List<double> m_rowHeight;

        /// <summary>
        /// Has no collapsed form. When it is null, AnalyzeDispPosition treats every row as visible.
        /// </summary>
        public List<double> rowHeight
        {
            get
            {
                return m_rowHeight;
            }
            set
            {
                m_rowHeight = value;
            }
        }

        /// <summary>
        /// 行情報リストのインデックスとシートの実際の行番号のマップ
        /// </summary>
        private List<int> m_excelRowIdxMap;
        public List<int> ExcelRowIdxMap
        {
            get
            {
                return m_excelRowIdxMap;
            }
            set
            {
                m_excelRowIdxMap = value;
            }
        }

        /// <summary>
        /// 列情報リストのインデックスとシートの実際の列番号のマップ
        /// </summary>
        private List<int> m_excelLineIdxMap;
        public List<int> ExcelLineIdxMap
        {
            get
            {
                return m_excelLineIdxMap;
            }
            set
            {
                m_excelLineIdxMap = value;
            }
        }

        /// <summary>
        /// 行情報リストのインデックスと実際の表示の行番号のマップ(無視しない場合はNo_DATA)
        /// </summary>
        private List<int> m_dispRowIdxMap;
        public List<int> DispRowIdxMap
        {
            get
            {
                return m_dispRowIdxMap;
            }
            set
            {
                m_dispRowIdxMap = value;
            }
        }

        /// <summary>
        /// 列情報リストのインデックスと実際の表示の列番号のマップ
        /// </summary>
        private List<int> m_dispLineIdxMap;
        public List<int> DispLineIdxMap
        {
            get
            {
                return m_dispLineIdxMap;
            }
            set
            {
                m_dispLineIdxMap = value;
            }
        }

        /// <summary>
        /// 無視しないときの実際の表示位置を取得する
        /// </summary>
        public void AnalyzeDispPosition()
        {
            // Call this after lineCnt, rowCnt, lineWidth and rowHeight are set. It reads the raw
            // counts and widths, since the collapsed getters read the maps it builds.
            int dispIdx = 0;

            // 列情報の解析
            ExcelLineIdxMap = new List<int>();
            DispLineIdxMap = new List<int>();

            // Example: widths [10, 0, 5] with m_lineCnt 3 give DispLineIdxMap [0, -1, 1] and
            // ExcelLineIdxMap [0, 2]. The display map has one entry per raw column, while the
            // sheet map has one entry per visible column.
            for (int i = 0; i < m_lineCnt; ++i)
            {
                // Only an exact width of 0 hides a column. m_lineWidth needs at least m_lineCnt
                // entries.
                if (m_lineWidth[i] == 0)
                {
                    DispLineIdxMap.Add(NO_DATA);
                    continue;
                }
                ExcelLineIdxMap.Add(i);
                DispLineIdxMap.Add(dispIdx);
                dispIdx++;
            }

            // 行情報の解析
            dispIdx = 0;
            ExcelRowIdxMap = new List<int>();
            DispRowIdxMap = new List<int>();

            for (int i = 0; i < m_rowCnt; ++i)
            {
                // The null check lets a sheet without height data keep every row, so
                // ExcelRowIdxMap becomes 0..m_rowCnt-1.
                if (rowHeight != null && rowHeight[i] == 0)
                {
                    DispRowIdxMap.Add(NO_DATA);
                    continue;
                }
                ExcelRowIdxMap.Add(i);
                DispRowIdxMap.Add(dispIdx);
                dispIdx++;
            }
        }

        /// <summary>
        /// 無視しないときのセル内容を取得する
        /// </summary>
        public object[,] GetDispRngData()
        {
            // 表示のサイズを取得
            object[,] viewRngData = new object[GetDispRowCnt(), GetDispLineCnt()];

            // The loop walks raw coordinates and copies each cell whose row and column are both
            // visible to its display position. The array sizes match, because each map count
            // equals the number of non-NO_DATA entries in the matching display map.
            for (int row = 0; row < m_rowCnt; ++row)
            {
                for (int line = 0; line < m_lineCnt; ++line)
                {
                    if (DispRowIdxMap[row] != NO_DATA && DispLineIdxMap[line] != NO_DATA)
                    {
                        viewRngData[DispRowIdxMap[row], DispLineIdxMap[line]] = m_rngData[row, line];
                    }
                }
            }
            return viewRngData;
        }

        /// <summary>
        /// 無視しないときの列コレクション数を取得する
        /// </summary>
        public int GetDispLineCnt()
        {
            // Equals the number of columns with nonzero width, as of the last AnalyzeDispPosition
            // run.
            return ExcelLineIdxMap.Count;
        }

        /// <summary>
        /// 無視しないときの行コレクション数を取得する
        /// </summary>
        public int GetDispRowCnt()
        {
            return ExcelRowIdxMap.Count;
        }

        /// <summary>
        /// 列リストを無視しないときに位置リストを取得する
        /// </summary>
        /// <returns>List</returns>
        public List<int> ChangeDispLineList(int[] list)
        {
            List<int> dispList = new List<int>();
            for (int i = 0; i < list.Length; ++i)
            {
                // Each input value is a raw column index into DispLineIdxMap. Hidden columns are
                // dropped and order is kept, so with the maps above, [1, 2] gives [1].
                if (DispLineIdxMap[list[i]] != NO_DATA)
                {
                    dispList.Add(DispLineIdxMap[list[i]]);
                }
            }
            return dispList;
        }

        /// <summary>
        /// 行リストを無視しないときに位置リストを取得する
        /// </summary>
        /// <returns>List</returns>
        public List<int> ChangeDispRowList(int[] list)
        {
            List<int> dispList = new List<int>();
            for (int i = 0; i < list.Length; ++i)
            {
                // Converts raw row indices the same way ChangeDispLineList converts columns,
                // dropping rows whose height was 0.
                if (DispRowIdxMap[list[i]] != NO_DATA)
                {
                    dispList.Add(DispRowIdxMap[list[i]]);
                }
            }
            return dispList;
        }
    }
}
