/*
 * Builds the table behind a grid of search results and maps a row number back to its result.
 * CreateDataSet makes one table of fifteen columns, SetDataSet appends one row per
 * SearchResultData from its GetList values, and GetSearchResultData turns one-based row number
 * text into a list index, so it finds the right result only while the list keeps the order the
 * rows were added in.
 */
using info.valdarix.DraroTec.data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace info.valdarix.DraroTec.api
{
    public class DraroTecUtil
    {
        //===================================================================================================
        //・機　能　…　dataGridViewにとして利用するデータセットを作成する。
        //===================================================================================================
        public DataSet CreateDataSet()
        {
            DataSet dataSet = new DataSet();
            DataTable table = dataSet.Tables.Add();
            // Columns.Add with only a name makes string columns, and the trailing numbers are the
            // column indexes that positional row values must follow.
            table.Columns.Add("Select");         //0
            table.Columns.Add("No");             //1
            table.Columns.Add("PathName");       //2
            table.Columns.Add("FileName");       //3
            table.Columns.Add("FullFileName");   //4
            table.Columns.Add("SheetName");      //5
            table.Columns.Add("Cell");           //6
            table.Columns.Add("Cell_X");         //7
            table.Columns.Add("Cell_Y");         //8
            table.Columns.Add("ContentsNo");     //9
            table.Columns.Add("Value");           //10
            table.Columns.Add("EditValue");       //11
            table.Columns.Add("Shape");           //12
            table.Columns.Add("ShapeIdx");        //13
            table.Columns.Add("FontText");         //14
            return dataSet;
        }

        //===================================================================================================
        //・機　能　…　検索結果をデータセットに登録する
        //===================================================================================================
        public DataSet SetDataSet(DataSet ds, List<SearchResultData> results)
        {
            foreach (SearchResultData result in results)
            {
                // Rows.Add maps array items to columns by position, so GetList must yield values
                // in the order 0 to 14; more than fifteen items throws ArgumentException.
                ds.Tables[0].Rows.Add(result.GetList().ToArray());
            }
            return ds;
        }

        //===================================================================================================
        //・機　能　…　検索結果データの取得
        //===================================================================================================
        public SearchResultData GetSearchResultData(List<SearchResultData> results, string rowNo)
        {
            try
            {
                // rowNo is one-based, so "3" gives index 2. Non-numeric text, "0", a number past
                // the end or a null list throws, and the catch turns that into null.
                int idx = (int.Parse(rowNo) - 1);
                return results[idx];
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
