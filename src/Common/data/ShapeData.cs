/*
 * Shape records hold an index, a name, a text value and the name of the group the shape sits in.
 * ShapeDataList gathers them through AddShapeData. ShapeData reports itself as grouped when its
 * parent group name is set.
 */
using System;
using System.Collections.Generic;

using info.valdarix.Common.api;

namespace info.valdarix.Common.data
{
    public class ShapeDataList
    {
        /// <summary>
        /// Stays null until the first AddShapeData call, so a list with no shapes added reads as
        /// null rather than empty, and readers must check for both.
        /// </summary>
        private List<ShapeData> _shapeList;
        public List<ShapeData> shapeList
        {
            get { return _shapeList; }
            set { _shapeList = value; }
        }

        public void AddShapeData(
            int idx, string name, string value, string grpParent)
        {
            if (this.shapeList == null)
            {
                this.shapeList = new List<ShapeData>();
            }
            this.shapeList.Add(new ShapeData(idx, name, value, grpParent));
        }
    }
    public class ShapeData
    {
        private int _idx;
        public int Index
        {
            get { return _idx; }
            set { _idx = value; }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _value;
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
        private string _grpParentName;
        public string GrpParentName
        {
            get { return _grpParentName; }
            set { _grpParentName = value; }
        }

        public bool IsGroup
        {
            get
            {
                // A parent name made only of spaces still counts as a group here, because the
                // helper treats only null or "" as empty.
                return !GarlariaUtil.IsNullOrWhiteSpace(this.GrpParentName);
            }
        }

        public ShapeData(int idx, string name, string value, string grpParent)
        {
            Index = idx;
            Name = name;
            Value = value;
            GrpParentName = grpParent;
        }
    }
}
