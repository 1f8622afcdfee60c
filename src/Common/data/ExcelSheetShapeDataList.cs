/*
 * Extends ShapeDataList with the index and name of the Excel sheet its shapes belong to, stored in
 * plain settable properties.
 */
using System;

namespace info.valdarix.Common.data
{
    public class ExcelSheetShapeDataList : ShapeDataList
    {
        /// <summary>
        /// Excelシートのインデックス
        /// </summary>
        private int m_idx;
        public int Index
        {
            get
            {
                return m_idx;
            }
            set
            {
                m_idx = value;
            }
        }

        private string m_name;
        /// <summary>
        /// Excelシートの名前
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
    }
}
