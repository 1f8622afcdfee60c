/*
 * Describes one shape found on a sheet: its place in the sheet's shape order, its name, its text,
 * and the name of the group that holds it, if any. IsGroup is derived from that group name.
 */
using System;

namespace info.valdarix.DraroTec.data
{
    public class ShapeData
    {
        /// <summary>
        /// シートに格納されているシェイプの順番
        /// </summary>
        private int _ShapeIndex;
        public int Index
        {
            set { this._ShapeIndex = value; }
            get { return _ShapeIndex; }
        }

        /// <summary>
        /// シェイプ名
        /// </summary>
        private string _ShapeName;
        public string Name
        {
            set { _ShapeName = value; }
            get { return _ShapeName; }
        }


        /// <summary>
        /// シェイプのテキスト情報
        /// </summary>
        private string _ShapeText;
        public string Value
        {
            set { _ShapeText = value; }
            get { return _ShapeText; }
        }


        /// <summary>
        /// 親グループ名
        ///  グループ化されていない場合はNull
        ///  親グループでもNULLとなる
        /// </summary>
        private string _GrpParentName;
        public string GrpParentName
        {
            set { _GrpParentName = value; }
            get { return _GrpParentName; }
        }


        /// <summary>
        /// インブレース(中身の値変更の)編集時にグループ化されているかどうか
        /// </summary>
        /// <remarks>
        /// インプレース編集時に、親グループでも、編集ワークブック
        /// からは参照できないので要注意
        /// </remarks>
        public bool IsGroup
        {
            get
            {
                // A null or empty parent name counts as not grouped. Any other text, even
                // whitespace, makes IsGroup true.
                return string.IsNullOrEmpty(GrpParentName) ? false : true;
            }
        }

        public ShapeData(int idx, string name, string value, string grpParent)
        {
            // Values go through the property setters unchecked, so a null name, text or group name
            // is stored as given.
            this.Index = idx;
            this.Name = name;
            this.Value = value;
            this.GrpParentName = grpParent;
        }

    }
}
