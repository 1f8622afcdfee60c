/*
 * Holds the shapes read from one sheet, with an index and name for the sheet, and turns each
 * AddShapeData call into a new ShapeData entry.
 */
using System;
using System.Collections.Generic;

namespace info.valdarix.DraroTec.data
{
    public class ExcelSheetShapeData
    {
        private int _Index;
        public int Index
        {
            get { return this._Index; }
            set { this._Index = value; }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public List<ShapeData> shapeList { get; set; }

        public void AddShapeData(int idx, string name, string value, string grpParent)
        {
            // shapeList stays null until the first AddShapeData call unless it is set from
            // outside, so callers that read it must allow for null.
            if (this.shapeList == null)
            {
                this.shapeList = new List<ShapeData>();
            }

            this.shapeList.Add(new ShapeData(idx, name, value, grpParent));
        }
    }
}
