/*
 * Drives Excel through COM automation: one Excel application is held in a field, one workbook is
 * opened or added into it, and sheets, ranges and shapes are read or written through further
 * shared fields. The expected order of calls is OpenExcelApplication first. Next comes OpenExcel,
 * or GetSheetNameList or GetSheetDataList, which open the file themselves. After that come the
 * read and update methods, then CloseExcel or CloseExcelAsSave, and finally ReleaseObject,
 * CloseExcelApplication or Dispose. GetSheetData reads a sheet's used range in row chunks and
 * keeps only the part up to the last non-empty cell; the shape methods locate text-bearing shapes
 * by name, ungrouping groups where asked. The two ActiveExcelForEdit methods work on their own
 * visible Excel instance to select a cell or shape for the user. Callers pass 0-based sheet, row
 * and column numbers, which are turned into Excel's 1-based ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using info.valdarix.DraroTec.data;
using info.valdarix.Common.api;
using Microsoft.Win32;
using Microsoft.Office.Core;
using System.IO;


namespace info.valdarix.DraroTec.api
{
    /// <summary>
    /// Dispose calls ReleaseObject with its default of true, dropping the application reference
    /// without calling Quit; CloseExcelApplication calls Quit first and then releases everything.
    /// </summary>
    public class XlsApi : IDisposable
    {

        /// <summary>
        /// Set only by OpenExcelApplication and cleared by ReleaseObject(true); OpenExcel and
        /// NewAddWorkbookForSearchResultWithFont use it, so OpenExcelApplication must run before
        /// them.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application myExcelApp;
        /// <summary>
        /// The workbook that all sheet, cell and shape methods read; assigned by OpenExcel or
        /// NewAddWorkbookForSearchResultWithFont and cleared by ReleaseObject.
        /// </summary>
        private Workbook myWorkbook = null;
        /// <summary>
        /// Shared COM references that each method overwrites as it goes; ReleaseObject releases
        /// whatever each of them holds last.
        /// </summary>
        private Worksheet myWorkSheet;
        private Range rngCell;
        private Range rngActive;
        private Microsoft.Office.Interop.Excel.Shapes oShapes;
        private Microsoft.Office.Interop.Excel.Shape oShape;

        /// <summary>
        /// Used only for TrimingData at the end of GetSheetData.
        /// </summary>
        private DataUtil dUtil = new DataUtil();
        /// <summary>
        /// Row budget per chunk; GetSheetData rewrites it on every call to 10000 for raw values or
        /// 1000 for displayed text.
        /// </summary>
        private int iMaxRow = 10000;
        /// <summary>
        /// Column unit for chunk sizing: each further block of 256 used columns divides the chunk's
        /// row count once more.
        /// </summary>
        private int iMaxLine = 256;

        public void OpenExcelApplication()
        {
            LogUtil.Trace("OpenExcelApplication start", false);

            try
            {
                // This always starts a new instance rather than attaching to a running one.
                myExcelApp = new Microsoft.Office.Interop.Excel.Application();
            }
            catch (Exception ex)
            {
                // The error is logged before it is rethrown, so the caller still sees the failure.
                LogUtil.Error(ex.Message, false);

                throw ex;
            }
        }

        /// <summary>
        /// Returns the workbook's sheet count, chart sheets included, or -1 after logging any
        /// error; the list methods use this as a loop bound, so -1 gives them no iterations.
        /// </summary>
        public int OpenExcel(string fileName, bool readOnly = true)
        {
            LogUtil.Trace("OpenExcel start", false);
            
            try
            {
                // Only the third positional argument, ReadOnly, is set; the Type.Missing values
                // leave every other option at Excel's default.
                myWorkbook = myExcelApp.Workbooks.Open(fileName, Type.Missing, readOnly, Type.Missing, Type.Missing,
                            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                            Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                LogUtil.Trace("OpenExcel end[" + myWorkbook.Sheets.Count + "]", false);

                return myWorkbook.Sheets.Count;
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message, false);

                return -1;
            }
        }

        /// <summary>
        /// Takes a 0-based sheet index and returns null for a chart sheet. It records the name and
        /// text of each text box, autoshape and callout, together with its group name. Ungrouping
        /// changes the open workbook and stays only if it is saved later, for example by
        /// CloseExcelAsSave.
        /// </summary>
        public ExcelSheetShapeData GetSheetShapeData(int sheetIdx)
        {
            LogUtil.Trace("GetSheetShapeData start[" + sheetIdx + "]", false);

            //xls文件中的sheet从1开始
            sheetIdx++;

            if (myWorkbook.Sheets[sheetIdx] is Worksheet)
            {
                //内部的索引是从1开始的
                myWorkSheet = (Worksheet)myWorkbook.Sheets[sheetIdx];
            }
            else
            {
                return null;
            }

            ExcelSheetShapeData sheetData = new ExcelSheetShapeData();
            // Stored back 0-based, matching the index the caller passed.
            sheetData.Index = sheetIdx - 1;
            sheetData.Name = myWorkSheet.Name;


            // Group membership is captured before unGroupShapes runs, because once ungrouped the
            // children sit directly in sheet.Shapes and their group names are gone.
            List<ShapeInfo> shapeInfos = analyzeShape(myWorkSheet);
            unGroupShapes(myWorkSheet);

            oShapes = myWorkSheet.Shapes;

            // Enumerated after ungrouping, so text boxes that were inside groups now appear as
            // separate shapes.
            System.Collections.IEnumerator lEnumerator = oShapes.GetEnumerator();
            while (lEnumerator.MoveNext())
            {
                // Each shape has its own try, so a COM failure on one shape skips only that shape.
                try
                {
                    oShape = (Microsoft.Office.Interop.Excel.Shape)lEnumerator.Current;

                    LogUtil.Trace("oShape.Name=" + oShape.Name, false);
                    LogUtil.Trace("NooShape.Type" + oShape.Type.ToString(), false);
                    if (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox
                        || oShape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                        || oShape.Type == Microsoft.Office.Core.MsoShapeType.msoCallout)
                    {
                        string sName = oShape.Name;
                        TextFrame oOldTextFrame = oShape.TextFrame;
                        // Passing Type.Missing for start and length gives the whole text of the
                        // shape.
                        Characters oTempCharacters = oOldTextFrame.Characters(Type.Missing, Type.Missing);
                        string sText = oTempCharacters.Text;

                        // Matched by name, and the first entry wins when names repeat. A shape
                        // with no entry gets an empty parent name; a top-level shape gets whatever
                        // ParentName the one-argument ShapeInfo constructor gives it.
                        var tmpShape = shapeInfos.Where(x => x.Name == sName).FirstOrDefault();
                        string sParentName = tmpShape != null ? tmpShape.ParentName : string.Empty;
                        sheetData.AddShapeData(0, sName, sText, sParentName);
                    }
                    else
                    {
                        LogUtil.Trace("No TextData", false);
                    }
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    //Error HRESULT E_FAIL has been returned from a call to a COM component.とかが出る時がある。
                    LogUtil.Trace(ex.Message, false);
                }
            }

            LogUtil.Trace("GetSheetShapeData end", false);

            return sheetData;
        }

        /// <summary>
        /// Collects every top-level shape and, for each group, its items tagged with the group's
        /// name. The group itself is also added, without a parent. Example: group G holding text
        /// box T and subgroup H, which holds U, yields T(G), U(G), H(G), then G, if GroupItems
        /// lists T before H.
        /// </summary>
        private List<ShapeInfo> analyzeShape(Worksheet sheet)
        {
            var retList = new List<ShapeInfo>();
            foreach (Microsoft.Office.Interop.Excel.Shape shape in sheet.Shapes)
            {
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    var tmpList = analyzeShape(shape, shape.Name);
                    retList.AddRange(tmpList);
                }

                var info = new ShapeInfo(shape.Name);
                retList.Add(info);

            }
            return retList;
        }
        /// <summary>
        /// grpName is passed down unchanged into deeper recursion, so every descendant is tied to
        /// the outermost group's name, not to its nearest group.
        /// </summary>
        private List<ShapeInfo> analyzeShape(Microsoft.Office.Interop.Excel.Shape grpShape, string grpName)
        {
            var retList = new List<ShapeInfo>();
            foreach (Microsoft.Office.Interop.Excel.Shape shape in grpShape.GroupItems)
            {
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    var tmpList = analyzeShape(shape, grpName);
                    retList.AddRange(tmpList);
                }
                var info = new ShapeInfo(shape.Name, grpName);

                retList.Add(info);
            }
            return retList;
        }

        /// <summary>
        /// Ungroups shapes in place in the open workbook, for at most 100 passes.
        /// </summary>
        private void unGroupShapes(Worksheet sheet)
        {
            //グループを解除するとさらに子グループが出るので何回かループする。
            for (int i = 0; i < 100; i++)
            {
                // Set when this pass ungrouped anything, since that can expose new groups that
                // need another pass.
                var hasGrp = false;
                foreach (Microsoft.Office.Interop.Excel.Shape shape in sheet.Shapes)
                {
                    if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        shape.Ungroup();
                        hasGrp = true;
                    }
                }
                // A pass that finds no group ends the loop early; after 100 passes it stops
                // regardless.
                if (!hasGrp)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// With sheetName given, the sheet is looked up by name and sheetIdx is ignored; otherwise
        /// sheetIdx is 0-based. The result is null when the sheet is missing, out of range or a
        /// chart sheet. Any dispFormat other than "false", null included, reads displayed text. On
        /// cancel, the partly filled sheetData is returned without rngData.
        /// </summary>
        public ExcelSheetData GetSheetData(int sheetIdx, string dispFormat, string sheetName = null)
        {
            LogUtil.Trace("GetSheetData start[" + sheetIdx + "]", false);
            
            //sheetのチェック数がvalueコールのみだと遅いので、formatがtrueの場合は1000単位で解析を行う。
            if (dispFormat == "false")
            {
                iMaxRow = 10000;
            }
            else
            {
                iMaxRow = 1000;
            }

            // Used only for the elapsed seconds written to the console at the end.
            DateTime startTime = DateTime.Now;

            // IsCancel on this shared instance is polled before each chunk and each displayed-text
            // row.
            ProgressStatus p = ProgressStatus.Instance();

            if (sheetName != null)
            {
                // getSheetIdx already returns a 1-based index, or 0 when not found, so no
                // increment follows.
                sheetIdx = getSheetIdx(sheetName, myWorkbook.Sheets);
            }
            else
            {
                sheetIdx++;
            }

            // Catches a name that was not found (0) and a negative index from the caller.
            if (sheetIdx <= 0)
            {
                return null;
            }

            if (myWorkbook.Sheets.Count < sheetIdx)
            {
                return null;
            }

            if (myWorkbook.Sheets[sheetIdx] is Worksheet)
            {
                myWorkSheet = (Worksheet)myWorkbook.Sheets[sheetIdx];
            }
            else
            {
                return null;
            }

            ExcelSheetData sheetData = new ExcelSheetData();
            sheetData.Index = sheetIdx - 1;
            sheetData.Name = myWorkSheet.Name;
            sheetData.DispFormat = dispFormat;

            // UsedRange may start below row 1 or right of column A; its offset is added back
            // below.
            rngActive = myWorkSheet.UsedRange;

            // Reading always starts at row 1 and column 1, so blank leading rows and columns are
            // kept as empty cells.
            sheetData.startRow = 1;
            sheetData.startLine = 1;
            // Last used row number: a used range starting at row 3 with 5 rows gives 5 + 3 - 1 =
            // 7.
            int iIndexMaxRow = rngActive.Rows.Count + rngActive.Row - 1;
            int iIndexMaxLine = rngActive.Columns.Count + rngActive.Column - 1;

            //widthの長さによって区切るように調節する
            int adjust = (iIndexMaxLine - 1) / iMaxLine + 1;

            // Wider sheets get shorter chunks: 2 in raw mode gives 10000 / 2 = 5000 rows, and in
            // display mode 1000 / 2 = 500.
            int analyzeMaxRow = iMaxRow / adjust;

            // Column names for the first and last columns, built by DataUtil.GetExcelLines from
            // zero-based column positions; joined with row numbers below, they form A1-style
            // addresses.
            string sLineNo = DataUtil.GetExcelLines(sheetData.startLine - 1);
            string sLineMax = DataUtil.GetExcelLines(sheetData.startLine - 1 + iIndexMaxLine - 1);
            LogUtil.Debug("analyzeMaxRow=[" + analyzeMaxRow + "]", false);
            LogUtil.Debug("adjust=[" + adjust + "]", false);
            LogUtil.Debug("iMaxRow=[" + iMaxRow + "]", false);
            LogUtil.Debug("iMaxLine=[" + iMaxLine + "]", false);


            //読み込んだセルの中で空白ではないセルが一番後ろのセルを探す
            int maxUseRow = 0;
            // Rows are visited in ascending order, so maxUseRow ends as the last non-empty row;
            // maxUseLine keeps the widest non-empty column seen.
            int maxUseLine = 0;

            // All cells of all chunks in row-major order, nulls included, so a run that is not cut
            // short holds iIndexMaxRow × iIndexMaxLine entries.
            List<object> anaResult = new List<object>();

            //セルデータの取得
            for (int cnt = 0; cnt < iIndexMaxRow; cnt += analyzeMaxRow)
            {
                LogUtil.Debug("cnt / usedRowCnt=[" + cnt + "/" + iIndexMaxRow + "]", false);

                if (p.IsCancel)
                {
                    //キャンセルのための行数を戻り値として返す。
                    return sheetData;
                }

                int iMaxRowLocal;
                // First cell of the chunk in the start column, row cnt + 1.
                string startCell = sLineNo + (cnt + 1).ToString();
                string endCell;

                //行数が小さい場合は修正
                if (cnt + analyzeMaxRow > iIndexMaxRow)
                {
                    endCell = sLineMax + iIndexMaxRow.ToString();
                    iMaxRowLocal = iIndexMaxRow - cnt;
                }
                else
                {
                    endCell = sLineMax + (cnt + analyzeMaxRow).ToString();
                    iMaxRowLocal = analyzeMaxRow;
                }

                object[,] dataArray = null;
                // Raw mode reads the whole block with one Value call, which for several cells
                // yields a 1-based object[,].
                if (dispFormat == "false")
                {
                    rngCell = myWorkSheet.Range[startCell, endCell];
                    //値が一つだった時の読み取り
                    if (startCell == endCell)
                    {
                        dataArray = new object[1, 1];
                        dataArray[0, 0] = (rngCell.Value == null) ? string.Empty : rngCell.Value.ToString();
                    }
                    else
                    {
                        dataArray = rngCell.Value;
                    }
                }
                else
                {
                    // Display mode reads Text cell by cell, giving each value as formatted on
                    // screen. It makes one COM call per cell, which is why its chunks are smaller.
                    dataArray = new object[iMaxRowLocal, iIndexMaxLine];
                    for (int i = 0; i < iMaxRowLocal; i++)
                    {
                        if (p.IsCancel)
                        {
                            //キャンセルのための行数を戻り値として返す。
                            return sheetData;
                        }
                        string lineNo = sLineNo + (cnt + 1 + i).ToString();
                        // The row's cell in the first column; Range.Next then steps one cell to
                        // the right for each column.
                        rngCell = myWorkSheet.Range[lineNo, Missing.Value];

                        for (int j = 0; j < iIndexMaxLine; j++)
                        {
                            dataArray[i, j] = rngCell.Text;
                            rngCell = rngCell.Next;
                        }
                    }
                }

                if (p.IsCancel)
                {
                    //キャンセルのための行数を戻り値として返す。
                    return sheetData;
                }

                // A block that returns nothing ends the reading; cells gathered so far are still
                // trimmed below.
                if (dataArray == null)
                {
                    break;
                }

                for (int iLeft = 0; iLeft < iMaxRowLocal; iLeft++)
                {
                    for (int jLeft = 0; jLeft < iIndexMaxLine; jLeft++)
                    {
                        object cell = null;
                        // The array from Range.Value is 1-based, hence the + 1; the hand-built
                        // single-cell and display arrays are 0-based.
                        if (dispFormat == "false" && startCell != endCell)
                        {
                            cell = dataArray[iLeft + 1, jLeft + 1];
                        }
                        else
                        {
                            cell = dataArray[iLeft, jLeft];
                        }

                        // Example: text in row 1005, column 3 sets maxUseRow to 1005 and raises
                        // maxUseLine to at least 3.
                        if (cell != null && !string.IsNullOrEmpty(cell.ToString()))
                        {
                            maxUseRow = cnt + iLeft+ 1;
                            if (maxUseLine < (jLeft + 1))
                            {
                                maxUseLine = jLeft + 1;
                            }
                        }

                        //解析結果として保存
                        anaResult.Add(cell);
                    }
                }
            }

            //保存したデータの末尾を探し、末尾データ部分のみ戻り値のデータとする。
            sheetData.rngData = dUtil.TrimingData(anaResult, iIndexMaxRow, iIndexMaxLine, maxUseRow, maxUseLine);


            if(sheetData.rngData != null)
            {
                // Counts come from the array's own bounds, so they are right whether it is 0- or
                // 1-based.
                sheetData.rowCnt = sheetData.rngData.GetUpperBound(0) - sheetData.rngData.GetLowerBound(0) + 1;
                sheetData.lineCnt = sheetData.rngData.GetUpperBound(1) - sheetData.rngData.GetLowerBound(1) + 1;

            }

            // One width per returned column, taken from row 1 of that column; Range.Width is in
            // points.
            sheetData.lineWidth = new List<Double>();
            for (int i = sheetData.startLine; i < sheetData.startLine + sheetData.lineCnt; i++)
            {
                double width = myWorkSheet.Cells[1, i].Width;
                sheetData.lineWidth.Add(width);
            }

            if (rngActive != null)
            {
                // The sheet and used range are released here, and the fields are cleared so that
                // ReleaseObject does not release them again.
                GarlariaUtil.ReleaseComObject(rngActive);
                rngActive = null;
            }

            if (myWorkSheet != null)
            {
                GarlariaUtil.ReleaseComObject(myWorkSheet);
                myWorkSheet = null;
            }

            // Elapsed whole seconds are written to the console only.
            TimeSpan ts = DateTime.Now - startTime;
            Console.WriteLine((int)ts.TotalSeconds);

            LogUtil.Trace("GetSheetData end", false);
            return sheetData;

        }

        /// <summary>
        /// Takes a 0-based sheet index and 0-based column x and row y, and returns the cell's
        /// displayed text. Example: (0, 2, 4) reads cell C5 on the first sheet.
        /// </summary>
        public string GetCellData(int sheetIdx, int x, int y)
        {
            string cell = string.Empty;

            myWorkSheet = (Worksheet)myWorkbook.Sheets[sheetIdx + 1];

            rngCell = myWorkSheet.Cells[y + 1, x + 1];
            cell = rngCell.Text;

            return cell;
        }

        /// <summary>
        /// Looks the sheet up by name and returns the displayed text, the raw value and the number
        /// format of the cell at 0-based column x and row y.
        /// </summary>
        public ExcelCellData GetCellData(string sheetName, int x, int y)
        {
            int sheetIdx = getSheetIdx(sheetName, myWorkbook.Sheets);

            myWorkSheet = (Worksheet)myWorkbook.Sheets[sheetIdx];

            rngCell = myWorkSheet.Cells[y + 1, x + 1];
            string strText = rngCell.Text;
            object data = rngCell.get_Value(Missing.Value);

            string formatString = rngCell.NumberFormat;

            return new ExcelCellData(strText, data, formatString);
        }


        /// <summary>
        /// Returns the full text of the first text box or autoshape named shapeName, or an empty
        /// ExcelCellData if there is none; callouts are not matched here. isUnGroup true first
        /// ungroups the open sheet, so shapes inside groups can be found by name.
        /// </summary>
        public ExcelCellData GetShapeData(string sheetName,  string shapeName, bool isUnGroup)
        {
            int sheetIdx = getSheetIdx(sheetName, myWorkbook.Sheets);
            myWorkSheet = (Worksheet)myWorkbook.Sheets[sheetIdx];

            if (isUnGroup)
            {
                unGroupShapes(myWorkSheet);
            }

            oShapes = myWorkSheet.Shapes;
            System.Collections.IEnumerator lEnumerator = oShapes.GetEnumerator();
            while (lEnumerator.MoveNext())
            {
                try
                {
                    oShape = (Microsoft.Office.Interop.Excel.Shape)lEnumerator.Current;

                    if (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox
                        || oShape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
                    {
                        //同じシートにある同じ名前のシェイプの中から見つけた場合は、最初に見つけたものを返す。
                        if (oShape.Name == shapeName)
                        {
                            TextFrame oOldTextFrame = oShape.TextFrame;
                            Characters oTempCharacters = oOldTextFrame.Characters(Missing.Value, Missing.Value);
                            string sText = oTempCharacters.Text;

                            return new ExcelCellData(sText);
                        }
                    }
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    //Error HRESULT E_FAIL has been returned from a call to a COM component.とかが出る時がある。
                    LogUtil.Trace(ex.Message, false);
                }
            }

            //見つからなかった場合は空を返す。
            return new ExcelCellData(string.Empty);
        }


        /// <summary>
        /// If the cell now holds a number and data parses as a double, the number is written and
        /// the cell keeps its format. Otherwise the cell becomes text format "@" and data is
        /// written unchanged. Example: a cell holding 3.5 given "4" gets the number 4; a cell
        /// holding "abc" or nothing gets the text "4".
        /// </summary>
        public void UpdateCellData(string sheetName, int x, int y, object data,ExcelCellData nowData)
        {
            int sheetIdx = getSheetIdx(sheetName, myWorkbook.Sheets);
            myWorkSheet = (Worksheet)myWorkbook.Sheets[sheetIdx];

            rngCell = myWorkSheet.Cells[y + 1, x + 1];

            double numValue = 0;
            object nowValue = rngCell.get_Value(Missing.Value);
            
            // double.TryParse uses the current culture, so which data counts as numeric depends on
            // the decimal separator.
            if (nowValue != null && (nowValue.GetType() == typeof(double)) && double.TryParse(data.ToString(), out numValue))
            {
                rngCell.set_Value(Missing.Value, numValue);
            }
            else
            {
                rngCell.NumberFormat = "@";
                rngCell.set_Value(Missing.Value, data);
            }
        }
        
        /// <summary>
        /// Replaces the whole text of the first text box or autoshape named shapeName and stops;
        /// with no match nothing changes. Groups are not ungrouped here, so a shape inside a group
        /// is found only if an earlier call in this session ungrouped the sheet.
        /// </summary>
        public void UpdateShapeData(string sheetName, string shapeName, string data, ExcelCellData nowData)
        {
            int sheetIdx = getSheetIdx(sheetName, myWorkbook.Sheets);
            myWorkSheet = (Worksheet)myWorkbook.Sheets[sheetIdx];

            oShapes = myWorkSheet.Shapes;
            System.Collections.IEnumerator lEnumerator = oShapes.GetEnumerator();
            while (lEnumerator.MoveNext())
            {
                try
                {
                    oShape = (Microsoft.Office.Interop.Excel.Shape)lEnumerator.Current;

                    if (oShape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox
                        || oShape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
                    {
                        if (oShape.Name == shapeName)
                        {
                            TextFrame oOldTextFrame = oShape.TextFrame;
                            Characters oTempCharacters = oOldTextFrame.Characters(Missing.Value, Missing.Value);
                            oTempCharacters.Text = data;

                            break;
                        }
                    }
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    //Error HRESULT E_FAIL has been returned from a call to a COM component.とかが出る時がある。
                    LogUtil.Trace(ex.Message, false);
                }
            }
        }

        
        /// <summary>
        /// Closes without saving; the myWorkbook reference stays set until ReleaseObject.
        /// </summary>
        public void CloseExcel()
        {
            LogUtil.Trace("CloseExcel start/end", false);

            myWorkbook.Close(false, Missing.Value, Missing.Value);
        }

        /// <summary>
        /// Closes and saves, which also keeps any ungrouping done by the shape methods.
        /// </summary>
        public void CloseExcelAsSave()
        {
            LogUtil.Trace("CloseExcelAsSave start/end", false);

            myWorkbook.Close(true, Missing.Value, Missing.Value);
        }

        /// <summary>
        /// Every held COM reference is released, children before the workbook and the application,
        /// and its field is cleared, so a second call releases nothing twice. isReleaseApp false
        /// keeps the application for CloseExcelApplication. GC.Collect then clears wrappers still
        /// waiting for finalization so the application process can exit.
        /// </summary>
        public void ReleaseObject(bool isReleaseApp = true)
        {
            if (oShape != null)
            {
                GarlariaUtil.ReleaseComObject(oShape);
                oShape = null;
            }
            if (oShapes != null)
            {
                GarlariaUtil.ReleaseComObject(oShapes);
                oShapes = null;
            }

            if (rngActive != null)
            {
                GarlariaUtil.ReleaseComObject(rngActive);
                rngActive = null;
            }
            if (rngCell != null)
            {
                GarlariaUtil.ReleaseComObject(rngCell);
                rngCell = null;
            }
            if (myWorkSheet != null)
            {
                GarlariaUtil.ReleaseComObject(myWorkSheet);
                myWorkSheet = null;
            }


            if (myWorkbook != null)
            {
                GarlariaUtil.ReleaseComObject(myWorkbook);
                myWorkbook = null;
            }

            if (isReleaseApp && myExcelApp != null)
            {
                GarlariaUtil.ReleaseComObject(myExcelApp);
                myExcelApp = null;
            }
            GC.Collect();
        }

        /// <summary>
        /// Requires OpenExcelApplication first. Opens the file read-only through OpenExcel and
        /// returns the name of every sheet, chart sheets included, then closes without saving. A
        /// file that cannot be opened gives an empty list.
        /// </summary>
        public List<string> GetSheetNameList(string fileName)
        {

            try
            {
                DateTime startTime = DateTime.Now;
                List<string> sheetNames = new List<string>();

                int sheetCnt = OpenExcel(fileName);

                for (int i = 0; i < sheetCnt; i++)
                {
                    //内部のインデックスはindex+1で振られていることに注意
                    // A chart sheet is no Worksheet, so its name is read from the sheet itself.
                    myWorkSheet = myWorkbook.Sheets[i + 1] as Worksheet;

                    sheetNames.Add(myWorkbook.Sheets[i + 1].Name);

                    if (myWorkSheet != null)
                    {
                        GarlariaUtil.ReleaseComObject(myWorkSheet);
                        myWorkSheet = null;
                    }
                }

                // A file that could not be opened has no workbook to close.
                if (sheetCnt >= 0)
                {
                    CloseExcel();
                }

                TimeSpan ts = DateTime.Now - startTime;
                Console.WriteLine((int)ts.TotalSeconds);

                return sheetNames;
            }
            finally
            {
                // The finally block releases the COM objects even when opening or reading throws.
                // The application is neither quit nor released here; that happens only in
                // CloseExcelApplication.
                ReleaseObject(false);
            }
        }





        /// <summary>
        /// Requires OpenExcelApplication first. Reads every sheet through GetSheetData with a
        /// 0-based index and skips chart sheets, for which it returns null; a cancelled sheet's
        /// partial result is still added.
        /// </summary>
        public List<ExcelSheetData> GetSheetDataList(string fileName, string dispFormat)
        {
            try
            {


                DateTime startTime = DateTime.Now;
                List<ExcelSheetData> retSheetData = new List<ExcelSheetData>();

                int sheetCnt = OpenExcel(fileName);


                for (int i = 0; i < sheetCnt; i++)
                {
                    // GetSheetData releases each sheet it reads, so only the workbook stays held
                    // across the loop.
                    var sheetData = this.GetSheetData(i, dispFormat);
                    if (sheetData != null)
                    {
                        retSheetData.Add(sheetData);
                    }
                }

                // A file that could not be opened has no workbook to close.
                if (sheetCnt >= 0)
                {
                    CloseExcel();
                }

                TimeSpan ts = DateTime.Now - startTime;
                Console.WriteLine((int)ts.TotalSeconds);

                return retSheetData;
            }
            finally
            {
                // As in GetSheetNameList, the application stays for CloseExcelApplication.
                ReleaseObject(false);
            }
        }




        /// <summary>
        /// Attaches to a running Excel or starts one and makes it visible. It finds the workbook by
        /// file name alone, or opens it from fileName, then activates the named worksheet and
        /// selects the cell at 0-based col and row. It uses only local COM references, never the
        /// class fields. Errors are logged and swallowed, and Excel stays open for the user.
        /// </summary>
        public void ActiveExcelForEdit(string fileName, string sheetName, int col, int row)
        {
            LogUtil.Trace("ActiveExcelForEdit start[" + fileName + "][" + sheetName + "][" + col + "][][" + row + "]", false);

            Microsoft.Office.Interop.Excel.Application excelApp = null;
            Microsoft.Office.Interop.Excel.Workbook workBook = null;
            Microsoft.Office.Interop.Excel.Sheets sheets = null;
            Microsoft.Office.Interop.Excel.Worksheet sheet = null;
            Microsoft.Office.Interop.Excel.Range range = null;

            try
            {
                //アクティブなExcelに処理させる
                try
                {
                    // GetObject with a null path returns a running Excel instance and throws when
                    // none is running, which sends control to the catch.
                    excelApp = (Microsoft.Office.Interop.Excel.Application)Microsoft.VisualBasic.Interaction.GetObject(null, "Excel.Application");
                }
                catch
                {
                    excelApp = new Microsoft.Office.Interop.Excel.Application();
                }
                
                excelApp.Visible = true;


                string targetName = Path.GetFileName(fileName);
                // Only the file name is compared, so an open workbook with the same name from
                // another folder is taken first.
                for (int i = 0; i < excelApp.Workbooks.Count; i++)
                {
                    if (excelApp.Workbooks[i+1].Name == targetName)
                    {
                        workBook = excelApp.Workbooks[i+1];
                        break;
                    }
                }
                //起動中のExcelに見つからなかったら、Excelからopen
                if (workBook == null)
                {
                    // Opened read-write, since every option after the file name is left at Excel's
                    // default.
                    workBook = excelApp.Workbooks.Open(fileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                            Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }

                workBook.Activate();

                bool hasSheet = false;
                sheets = workBook.Sheets;
                // The sheet variable holds the last worksheet checked; hasSheet, not that
                // variable, decides whether a match was found.
                for (int i = 0; i < sheets.Count; i++)
                {
                    if (sheets[i + 1] is Worksheet)
                    {
                        sheet = (Worksheet)sheets[i + 1];

                        if (sheet.Name == sheetName)
                        {
                            hasSheet = true;
                            break;
                        }

                    }
                }
                if (!hasSheet)
                {
                    // Returning here still runs the finally block, which releases what was
                    // fetched.
                    return;
                }

                // The sheet is activated first, because Excel only selects a range on the active
                // sheet.
                sheet.Activate();

                range = (Microsoft.Office.Interop.Excel.Range)sheet.Cells[row + 1, col + 1];
                range.Select();

                LogUtil.Trace("OpenExcel end[" + workBook.Sheets.Count + "]", false);
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message, false);

                return;
            }
            finally
            {
                // Releases the local references; this neither closes the workbook nor quits Excel,
                // so both stay visible to the user.
                if (range != null)
                {
                    GarlariaUtil.ReleaseComObject(range);
                }
                if (sheet != null)
                {
                    GarlariaUtil.ReleaseComObject(sheet);
                }
                if (sheets != null)
                {
                    GarlariaUtil.ReleaseComObject(sheets);
                }
                if (workBook != null)
                {
                    GarlariaUtil.ReleaseComObject(workBook);
                }
                if (excelApp != null)
                {
                    GarlariaUtil.ReleaseComObject(excelApp);
                }

                GC.Collect();
            }
        }
        
        
        /// <summary>
        /// Works like ActiveExcelForEdit, but selects a shape instead of a cell. When grpParentName
        /// is given and a top-level shape with that name exists, the whole group is selected;
        /// otherwise the shape named shapeName is selected. When neither is found, nothing is
        /// selected.
        /// </summary>
        public void ActiveExcelForEditShape(string fileName, string sheetName, string shapeName, string grpParentName)
        {
            LogUtil.Trace("ActiveExcelForEdit start[" + fileName + "][" + sheetName + "][" + shapeName +  "]", false);

            Microsoft.Office.Interop.Excel.Application excelApp = null;
            Microsoft.Office.Interop.Excel.Workbook workBook = null;
            Microsoft.Office.Interop.Excel.Sheets sheets = null;
            Microsoft.Office.Interop.Excel.Worksheet sheet = null;
            Microsoft.Office.Interop.Excel.Shapes shapes = null;
            Microsoft.Office.Interop.Excel.Shape shape = null;

            try
            {
                //アクティブなExcelに処理させる
                try
                {
                    excelApp = (Microsoft.Office.Interop.Excel.Application)Microsoft.VisualBasic.Interaction.GetObject(null, "Excel.Application");
                }
                catch
                {
                    excelApp = new Microsoft.Office.Interop.Excel.Application();
                }
                excelApp.Visible = true;

                //起動中のExcelにopen済みか確認
                string targetName = Path.GetFileName(fileName);
                for (int i = 0; i < excelApp.Workbooks.Count; i++)
                {
                    if (excelApp.Workbooks[i+1].Name == targetName)
                    {
                        workBook = excelApp.Workbooks[i+1];
                        break;
                    }
                }
                //起動中のExcelに見つからなかったら、Excelからopen
                if (workBook == null)
                {
                    workBook = excelApp.Workbooks.Open(fileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                            Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }

                //起動中のExcelを前面に
                workBook.Activate();

                bool hasSheet = false;
                sheets = workBook.Sheets;
                for (int i = 0; i < sheets.Count; i++)
                {
                    if (sheets[i + 1] is Worksheet)
                    {
                        sheet = (Worksheet)sheets[i + 1];

                        if (sheet.Name == sheetName)
                        {
                            hasSheet = true;
                            break;
                        }

                    }
                }

                //対象のシートがなければ終了
                if (!hasSheet)
                {
                    return;
                }

                //対象のシートを選択
                sheet.Activate();

                bool hasShape = false;

                //グループの場合はグループ選択
                if (!string.IsNullOrEmpty(grpParentName))
                {
                    // Only top-level shapes are searched, which is where a group's own name
                    // appears.
                    foreach (Microsoft.Office.Interop.Excel.Shape tmp in sheet.Shapes)
                    {
                        if (tmp.Name == grpParentName)
                        {
                            tmp.Select(Missing.Value);
                            hasShape = true;
                            break;
                        }

                    }


                }
                //グループで該当しなかったら、単独シェイプの検索
                if (!hasShape)
                {
                    foreach (Microsoft.Office.Interop.Excel.Shape tmp in sheet.Shapes)
                    {
                        if (tmp.Name == shapeName)
                        {
                            tmp.Select(Missing.Value);
                            hasShape = true;
                            break;
                        }

                    }
                }

                LogUtil.Trace("OpenExcel end[" + workBook.Sheets.Count + "]", false);
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message, false);

                return;
            }
            finally
            {
                // Releases the local references; Excel and the workbook stay open for the user.
                if (shape != null)
                {
                    GarlariaUtil.ReleaseComObject(shape);
                }
                if (shapes != null)
                {
                    GarlariaUtil.ReleaseComObject(shapes);
                }

                if (sheet != null)
                {
                    GarlariaUtil.ReleaseComObject(sheet);
                }
                if (sheets != null)
                {
                    GarlariaUtil.ReleaseComObject(sheets);
                }
                if (workBook != null)
                {
                    GarlariaUtil.ReleaseComObject(workBook);
                }
                if (excelApp != null)
                {
                    GarlariaUtil.ReleaseComObject(excelApp);
                }

                GC.Collect();
            }
        }

        /// <summary>
        /// 検索結果の表を新しいブックのA1から書き込み、列幅をグリッドに合わせて表示する
        /// </summary>
        /// <param name="table">1行目が見出しの表</param>
        /// <param name="widths">列ごとのグリッドの幅（ピクセル）</param>
        public void NewAddWorkbookForSearchResult(string[,] table, List<int> widths)
        {
            // Column -1 and null font texts make the font loop skip entirely, leaving only values
            // and widths.
            NewAddWorkbookForSearchResultWithFont(table, -1, null, widths);
        }

        /// <summary>
        /// NewAddWorkbookForSearchResult に加え、column 列の各文字に FontText の色と取り消し線を付ける
        /// </summary>
        /// <param name="fontTexts">表の2行目以降の行ごとのフォント情報（null はなし）</param>
        public void NewAddWorkbookForSearchResultWithFont(string[,] table, int column, List<info.valdarix.Common.data.FontText> fontTexts, List<int> widths)
        {
            // The new workbook replaces whatever myWorkbook held, and OpenExcelApplication must
            // have run.
            myWorkbook = myExcelApp.Workbooks.Add(Missing.Value);
            myWorkSheet = (Worksheet)myWorkbook.Sheets[1];

            // Each value is written with its own COM call, row 0 of the table going to sheet row
            // 1.
            for (int row = 0; row < table.GetLength(0); row++)
            {
                for (int col = 0; col < table.GetLength(1); col++)
                {
                    rngCell = myWorkSheet.Cells[row + 1, col + 1];
                    rngCell.set_Value(Missing.Value, table[row, col]);
                }
            }
            // Example: a grid column 140 pixels wide gets a ColumnWidth of 140 / 7.0 = 20.
            for (int col = 0; col < widths.Count; col++)
            {
                // グリッドのピクセル幅を文字数の幅にする
                myWorkSheet.Cells[1, col + 1].ColumnWidth = widths[col] / 7.0;
            }

            // fontTexts[row - 1] styles table row row, which lands in sheet row row + 1, so
            // fontTexts[0] belongs to the first row under the header. The loop stops at the end of
            // the table or of fontTexts, whichever comes first.
            for (int row = 1; fontTexts != null && row < table.GetLength(0) && row <= fontTexts.Count; row++)
            {
                if (fontTexts[row - 1] == null)
                {
                    continue;
                }
                rngCell = myWorkSheet.Cells[row + 1, column + 1];
                // Characters positions are 1-based. Each FontChar covers Character.Length
                // characters, so "ab" then "c" styles (1, 2) and then (3, 1).
                int start = 1;
                foreach (info.valdarix.Common.data.FontChar fontChar in fontTexts[row - 1].CharList)
                {
                    Characters chars = rngCell.get_Characters(start, fontChar.Character.Length);
                    // ColorTranslator.ToOle turns the System.Drawing.Color into the OLE color
                    // value Excel expects.
                    chars.Font.Color = System.Drawing.ColorTranslator.ToOle(fontChar.CharColor);
                    chars.Font.Strikethrough = fontChar.Strikethrough;
                    start += fontChar.Character.Length;
                }
            }

            // The workbook is left open and visible for the user; it is neither closed nor
            // released here.
            myExcelApp.Visible = true;
        }

        public void Dispose()
        {
            ReleaseObject();
        }

        /// <summary>
        /// Quits Excel if it was started, then releases every reference including the application;
        /// the other methods do not quit Excel.
        /// </summary>
        public void CloseExcelApplication()
        {
            LogUtil.Trace("CloseExcelApplication start/end", false);

            if (myExcelApp != null)
            {
                myExcelApp.Quit();
            }

            ReleaseObject();

        }


        /// <summary>
        /// 名前からシートのIndexを取得
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="sheets"></param>
        /// <returns>1開始のインデックス／見つからなければ0</returns>
        private int getSheetIdx(string sheetName, Sheets sheets)
        {
            // Chart sheets are skipped, so a chart sheet with the matching name gives 0, but
            // positions still count every sheet to match Sheets[].
            for (int i = 0; i < sheets.Count; i++)
            {
                if (sheets[i + 1] is Worksheet)
                {
                    if ((sheets[i + 1].Name) == sheetName)
                    {
                        return (i + 1);
                    }
                }
            }
            return 0;
        }
        
        /// <summary>
        /// Returns an entry as text, giving an empty string for a null entry or for indices the
        /// length check rejects.
        /// </summary>
        private string getMyArrayText(object[,] array, int firstDim, int secondDim)
        {

            int len0 = array.GetLength(0);
            int len1 = array.GetLength(1);

            string ret = string.Empty;
            if (len0 >= firstDim && len1 >= secondDim)
            {
                ret = array[firstDim, secondDim] == null ? string.Empty : array[firstDim, secondDim].ToString();
            }
           return ret;
        }
    }
}
