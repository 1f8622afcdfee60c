namespace info.valdarix.Common.UI.Base
{
    using System;
    using System.Windows.Forms;
    using info.valdarix.DraroTec.forms;

    /// <summary>
    /// 共通 フォーム基本
    /// </summary>
    public class GarlariaFormBase : Form
    {
        #region 独自フィールド

        /// <summary> フォーム単位にIDを持つ。性質上変更はしない </summary>
        private string windowTypeValue;

        /// <summary> 画面ID </summary>
        private string windowIdValue;

        /// <summary> 画面名 </summary>
        private string windowNameValue;

        /// <summary> システムが決める新規画面番号 </summary>
        private int windowNoValue;

        #endregion // 独自フィールド

        #region 独自プロパティ

        /// <summary>
        /// Form単位にIDを持つ。性質上変更はしない
        /// </summary>
        public string windowType
        {
            get
            {
                return this.windowTypeValue;
            }

            set
            {
                this.windowTypeValue = value;
            }
        }

        /// <summary>
        /// 画面ID
        /// </summary>
        public string windowId
        {
            get
            {
                return this.windowIdValue;
            }

            set
            {
                this.windowIdValue = value;
            }
        }

        /// <summary>
        /// 画面名
        /// </summary>
        public string windowName
        {
            get
            {
                return this.windowNameValue;
            }

            set
            {
                this.windowNameValue = value;
            }
        }
        /// <summary>
        /// システムが決める新規画面番号
        /// </summary>
        public int windowNo
        {
            get
            {
                return this.windowNoValue;
            }

            set
            {
                this.windowNoValue = value;
            }
        }

        #endregion // 独自プロパティ

        #region 既定処理

        /// <summary>
        /// 内部使用するコンポーネントを一括で破棄
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose; on the finalizer path managed
            // components are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion // 既定処理

        #region コンテナー

        /// <summary>
        /// 内部使用するコンポーネントの置き場
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion // コンテナー

        #region デザイナーによる生成領域

        /// <summary>
        /// Form変数を初期化する
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();

			// Form設定
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Text          = "GarlariaBaseForm";
        }

        #endregion // デザイナーによる生成領域


        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GarlariaFormBase()
        {
            // InitializeComponent must run first so the components container exists before
            // anything else is attached; Dispose relies on it being set.
            this.InitializeComponent();

            // Closed
            this.FormClosed += new FormClosedEventHandler(GarlariaFormBase_FormClosed);
            // Both handlers cast the MDI parent to EditExMain, so this form only works as an MDI
            // child of EditExMain; a null or other parent throws InvalidCastException or
            // NullReferenceException.
            this.Activated  += new EventHandler(GarlariaFormBase_Activated);
        }

        /// <summary>
        /// Closing removes the tab keyed by windowId, so windowId must be set and unique among open
        /// windows before the form is shown.
        /// </summary>
        void GarlariaFormBase_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((EditExMain)MdiParent).DeleteTabPages(windowId);
        }

        /// <summary>
        /// Activation selects the matching tab, keeping the tab strip in step with the active child
        /// window.
        /// </summary>
        void GarlariaFormBase_Activated(object sender, EventArgs e)
        {
            ((EditExMain)ParentForm).SelectTabPages(windowId);
        }

        #endregion // コンストラクタ

        /// <summary>
        /// 画面番号が複数になったら()を付けて表示する
        /// (1)の場合には、()を表示しない。
        /// </summary>
        /// <returns>画面名+no</returns>
        public string GetWindowNameAddNumber()
        {
            // The first window of a type shows the bare name, later ones add the number, e.g.
            // windowName "Find" with windowNo 1 gives "Find" and windowNo 3 gives "Find(3)".
            var addMoji = string.Format("({0})", windowNo);
            if (windowNo == 1)
            {
                addMoji = string.Empty;
            }

            return windowName + addMoji;
        }
    }
}
