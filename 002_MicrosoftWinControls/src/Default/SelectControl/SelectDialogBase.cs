/*
 * Base popup and dialog form for the selection control. It keeps the attached WinSelect, data
 * source and config, and coordinates hiding and focus with that edit control. Escape, Confirm and
 * Cancel set DialogResult or hide the form, and Escape and Confirm hand focus back; activation
 * passes focus to the edit control. On deactivation, Static search mode hides at once. Dynamic
 * mode clears the edit control's IsFocused and schedules HideWindow, which hides only if focus has
 * not come back.
 */
namespace Microsoft.WinControls.Default.SelectControl
{
	using Microsoft.WinControls.Base;
	using Microsoft.WinControls.Common;
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class SelectDialogBase : FlatBase, SelectDialogInterface
	{
        #region 成员
      
        /// <summary>
        /// May be null; Confirm, Cancel, OnActivated and OnDeactivate skip their edit-control work
        /// when it is.
        /// </summary>
        private WinSelect m_editControl = null;

		private object m_dataSource = null;

		private IContainer components = null;

		#endregion

		#region 构造
		public SelectDialogBase()
		{
			this.InitializeComponent();

            this.IsShowShadow = true;
		}
        #endregion 构造结束

    	#region 属性

        public object Caller { get; set; }

        public string Action { get; set; }


		/// <summary>
		/// 编辑框
		/// </summary>
		[Category("Custom"), Description("edit control")]
		public WinSelect EditControl
		{
			get { return this.m_editControl; }
			set { this.m_editControl = value; }
		}

        /// <summary>
        /// 选择模式
        /// </summary>
        [DefaultValue(SelectMode.One)]
        public SelectMode SelectMode { get; set; }

		/// <summary>
		/// 检索定义
		/// </summary>
		public object DataSource
		{
			get { return this.m_dataSource; }
			set { this.m_dataSource = value; }
		}

		/// <summary>
		/// 系统配置
		/// </summary>
		public object Config { get; set; }

		/// <summary>
		/// Chooses the Escape path: true sets DialogResult to Cancel, and false returns focus to
		/// the edit control.
		/// </summary>
		public bool IsDialog { get; set; }

		/// <summary>
		/// 返回的值
		/// </summary>
		public object ReturnObject { get; set; }

		/// <summary>
		/// 界面初始化委托
		/// </summary>
		public InitFaceHandler InitFaceHandler { get; set; }

		/// <summary>
		/// 确认后回调
		/// </summary>
		public Microsoft.WinControls.Default.DataGrid.AfterConfirmHandler AfterConfirm { get; set; }
		#endregion

		#region 事件

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Set after the base load so the popup stays above other windows while shown.
			this.TopMost = true;
		}

        /// <summary>
        /// 按键抬起事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so this also sees keys pressed in child
            // controls; only Escape is handled.
            base.OnKeyUp(e);

            Keys key = e.KeyCode;

            switch (key)
            {
                case Keys.Escape: //退出
                    {
                        this.Visible = false;
                        // The form is hidden and pending messages are processed before focus or
                        // DialogResult changes.
                        Application.DoEvents();
                        if (!this.IsDialog)
                        {
                            this.EditControl.SetFocus(false);
                        }
                        else
                        {
                            this.DialogResult = DialogResult.Cancel;
                        }
                    }
                    break;
            }
        }
		#endregion

		#region 方法
		/// <summary>
		/// 初始化
		/// </summary>
		public virtual void Init(string _text, object _value)
		{
		}

		/// <summary>
		/// 确认返回选择结果
		/// </summary>
		public virtual void Confirm(bool _isTriggerValueChanged = true)
		{
            // On a form shown with ShowDialog, setting DialogResult closes it. The edit control
            // then gets focus with false, as Escape does.
            this.DialogResult = DialogResult.OK;

            if (null != this.EditControl)
            {
                this.EditControl.SetFocus(false);
            }
		}

		/// <summary>
		/// 取消选择
		/// </summary>
		public virtual void Cancel()
		{
            // Hides only when an edit control is attached, but DialogResult becomes Cancel either
            // way.
            if (null != this.EditControl)
            {
                this.Visible = false;
            }
            
            this.DialogResult = DialogResult.Cancel;
		}

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (null == this.EditControl)
            {
                return;
            }
            // Passes true, unlike Confirm and Escape, which pass false.
            this.EditControl.SetFocus(true);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);

            if (null == this.EditControl)
            {
                return;
            }

            switch (EditControl.SearchMode)
            {
                case SearchDialogPresentMode.Static:
                    this.Visible = false;
                    break;

                case SearchDialogPresentMode.Dynamic:
                    this.EditControl.IsFocused = false;
                    // HideWindow is looked up by name, so renaming it breaks this call. The 200
                    // delay gives the edit control time to set IsFocused back before the check.
                    UIAssistor.AsyncCall(this, "HideWindow", null, 200);
                    break;
            }
        }

        private void HideWindow()
        {
            // If the edit control regained focus in the meantime, the popup stays visible.
            if (!this.EditControl.IsFocused)
            {
                this.Visible = false;
            }
        }
		#endregion

		#region 组件设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the container only on an explicit Dispose and only when it exists, before
			// the base cleanup.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// AutoScaleDimensions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(802, 540);
			this.KeyPreview = true;
			this.Name = "SelectDialogBase";
			this.ShowInTaskbar = false;
			this.Text = "WinSelectFromBase";
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

	}
}
