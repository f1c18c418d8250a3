/*
 * Base user control for an element-selection box that maps Text and Value between an input text
 * box, a bound Data object and a BindConfig. When the Binder names members on Data, Text reads and
 * writes the display and tail members and Value reads and writes the value member. Otherwise the
 * box's Text and Tag hold the values. Refresh, SetData, focus, popup and tip methods are empty
 * virtual hooks for derived controls, and ReadOnly pushes its state through SetReadonly. The
 * public delegate fields are only declared here; this class never invokes them.
 */
namespace Microsoft.WinControls.Default.SelectControl
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
    using System.Windows.Forms;

    using Microsoft.Common;
    using Microsoft.WinControls.ComModel;

    /// <summary>
    /// 元素选择控件
    /// </summary>
    public class SelectControlBase : UserControl
    {
        #region 事件

        /// <summary>
        /// 键盘抬起后委托
        /// </summary>
        public KeyEventHandler AfterKeyUp;

        /// <summary>
        /// A public delegate field rather than an event, so outside code can replace or invoke it
        /// directly.
        /// </summary>
        public EventHandler EnterTextChanged;

        /// <summary>
        /// 数据变化的委托
        /// </summary>
        public SelectControlDataChangedHandler ValueChanged;

        /// <summary>
        /// 失去焦点后的委托
        /// </summary>
        public EventHandler AfterLostFocused;

        /// <summary>
        /// 弹出对话框之前的事件
        /// </summary>
        public SelectControlShowDialogHandler BeforeShowDialog;

        /// <summary>
        /// 显示对话框之后的事件
        /// </summary>
        public SelectControlShowDialogHandler AfterShowDialog;

        #endregion

        #region 成员变量
        /// <summary>
        /// 输入框
        /// </summary>
        private TextBoxEx m_inputBox = null;

        /// <summary>
        /// 匹配项
        /// </summary>
        private System.Windows.Forms.Form m_filterFrom;

        /// <summary>
        /// 元素选择界面窗体
        /// </summary>
        private System.Windows.Forms.Form m_selectForm;

        /// <summary>
        /// 正在保存中（防止不同控制之间循环调用）
        /// </summary>
        private bool m_isSaving = false;

        /// <summary>
        /// 是否有焦点
        /// </summary>
        private bool m_isFocused = false;

        /// <summary>
        /// The Text setter fills this with the box text as it was just before each assignment, so
        /// it lags one step: after setting "A" then "B", it holds "A".
        /// </summary>
        private string m_lastText = "";

        /// <summary>
        /// 忽略窗体重新设置过数据
        /// </summary>
        private bool m_isIgnoreDialogSetData = false;

        /// <summary>
        /// Starts as true, but the constructor never pushes this value through SetReadonly; only
        /// the ReadOnly setter runs that hook.
        /// </summary>
        private bool m_readonly = true;

        /// <summary>
        /// Created up front so Text and Value can read Binder members straight away. The attribute
        /// on Binder makes the designer serialize its contents.
        /// </summary>
        private BindConfig m_binder = new BindConfig();

        private IContainer components = null;
        #endregion

        #region 构造
        /// <summary>
        /// 初始化 <see cref="SelectControlBase"/> 类的新实例。
        /// </summary>
        public SelectControlBase()
        {
			// Sets only the name, font scaling and a 297 by 21 size. It creates no child controls,
			// so InputBox stays null until something assigns it.
			this.InitializeComponent();
        }
        #endregion 构造结束

        #region 属性
        /// <summary>
        /// 输入框
        /// </summary>
        public TextBoxEx InputBox
        {
            get { return this.m_inputBox; }
            set { this.m_inputBox = value; }
        }

        /// <summary>
        /// 保存中
        /// </summary>
        public bool IsSaving
        {
            get { return this.m_isSaving; }
            set { this.m_isSaving = value; }
        }

        /// <summary>
        /// 是否有焦点
        /// </summary>
        public bool IsFocused
        {
            get { return this.m_isFocused; }
            set { this.m_isFocused = value; }
		}

		/// <summary>
		/// 设置只读
		/// </summary>
		[Category("Custom")]
		public bool ReadOnly
		{
 			get { return m_readonly; }
			set 
			{ 
				// The field is stored before SetReadonly runs, so overrides see the new value
				// through ReadOnly.
				m_readonly = value;
				this.SetReadonly();
			}
		}

		/// <summary>
		/// Declared with new, so it only takes effect when reached through this type. It reads and
		/// writes the input box's colour, not the control's own background.
		/// </summary>
		[Category("Custom"), Description("BackColor")]
		public new Color BackColor
		{
			get { return this.InputBox.BackColor; }
			set { this.InputBox.BackColor = value; }
		}

        /// <summary>
        /// 绑定
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BindConfig Binder
        {
            get { return m_binder; }
            set { m_binder = value; }
        }

        /// <summary>
        /// 最后一次文本
        /// </summary>
        public string LastText
        {
            get { return m_lastText; }
            set { m_lastText = value; }
        }

		#region 从界面传入
		/// <summary>
		/// 数据显示部分
		/// </summary>
		[Category("Custom"), Description("set control text")]
		public string Text
		{
			// Picks one of three cases. With Data, ListName and DisplayMember set, it reads the
			// object at ListName and returns its value string, or "" if that object is null,
			// leaving the box untouched. With only Data and DisplayMember, it rebuilds the text
			// from Data into the box. Otherwise it returns the box text as is. Because this
			// property hides Control.Text, callers typed as Control get the base Text.
			get
			{
                if (null != this.Data && !string.IsNullOrEmpty(this.Binder.ListName) && !string.IsNullOrEmpty(this.Binder.DisplayMember))
                {
                    object property = Entity.GetComplexProperty(this.Data, this.Binder.ListName);
                    if (null == property)
                    {
                        return "";
                    }

                    // Both the display and tail member names go with the nested object, and the
                    // result goes straight back to the caller.
                    return Entity.GetValueString(property, this.Binder.DisplayMember, this.Binder.TailMemeber);
                }
                else if (null != this.Data && !string.IsNullOrEmpty(this.Binder.DisplayMember))
                {
                    string result = Entity.GetProperty<string>(Data, Binder.DisplayMember, null);
                    if (!string.IsNullOrEmpty(Binder.TailMemeber))
                    {
                        string tail = Entity.GetProperty<string>(Data, Binder.TailMemeber, null);
                        // This appends the tail in brackets to the display text. For display
                        // "Beijing" and tail "01" the box shows "Beijing(01)".
                        result = result + "(" + tail + ")";
                    }

                    // The text rebuilt from Data is written into the box, so the return below
                    // yields it.
                    this.InputBox.Text = result;
                }

				return this.InputBox.Text;
			}

			set
			{
				// The outgoing box text is captured first. When bound, the new text is then
				// written to DisplayMember on Data itself before the box, so both hold the same
				// string.
				this.LastText = this.InputBox.Text;

                if (null != this.Data && !string.IsNullOrEmpty(this.Binder.DisplayMember))
                {
                    Entity.SetProperty(Data, this.Binder.DisplayMember, value);
                }
				this.InputBox.Text = value;
			}
		}

		/// <summary>
		/// 设置编辑值
		/// </summary>
		[Description("set control value")]
		public object Value
		{
			// Mirrors Text. With ListName bound it returns a string from the nested object, or ""
			// when that object is null. With only ValueMemeber bound it copies Data's value into
			// InputBox.Tag. Otherwise the Tag alone holds the value.
			get
			{
                if (null != this.Data && !string.IsNullOrEmpty(this.Binder.ListName) && !string.IsNullOrEmpty(this.Binder.ValueMemeber))
                {
                    object property = Entity.GetComplexProperty(this.Data, this.Binder.ListName);
                    if (null == property)
                    {
                        return "";
                    }

                    return Entity.GetValueString(property, this.Binder.ValueMemeber);
                }
                else if (null != this.Data && !string.IsNullOrEmpty(this.Binder.ValueMemeber))
                {
                    object result = Entity.GetProperty(Data, Binder.ValueMemeber);
                    this.InputBox.Tag = result;
                }

				return this.InputBox.Tag;
			}
			// Writes Data's ValueMemeber when bound, then always sets InputBox.Tag.
			set
			{
                if (null != this.Data && !string.IsNullOrEmpty(this.Binder.ValueMemeber))
                {
                    Entity.SetProperty(Data, Binder.ValueMemeber, value);
                }
				this.InputBox.Tag = value;
			}
        }

        /// <summary>
        /// 数据库中的数据
        /// </summary>
        [Description("data"), Browsable(false)]
        public object Data { get; set; }

        /// <summary>
        /// 元素选择控件配置
        /// </summary>
        public object Config { get; set; }

        /// <summary>
        /// 元素选择界面窗体
        /// </summary>
        [Category("Custom"), Description("select form"),Browsable(false)]
        public Form SelectForm
        {
            get { return this.m_selectForm; }
            set { this.m_selectForm = value; }
        }
		#endregion

        /// <summary>
        /// 匹配过滤进程出现窗体
        /// </summary>
        [Category("Custom"), Description("the search result form"), Browsable(false)]
        public System.Windows.Forms.Form FilterForm
        {
            get
            {

                return this.m_filterFrom;
            }

            set
            {
                // A null assignment is ignored, so once a filter form is set this property cannot
                // clear it.
                if (null == value)
                {
                    return;
                }

                this.m_filterFrom = value;
            }
        }

        /// <summary>
        /// 忽略窗体设置过的数据
        /// </summary>
        public bool IsIgnoreDialogSetData
        {
            get { return this.m_isIgnoreDialogSetData; }
            set { this.m_isIgnoreDialogSetData = value; }
        }
		#endregion

        #region 方法

        /// <summary>
        /// 刷新数据源
        /// </summary>
        public virtual void RefreshData()
        {
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
		/// <param name="_isTriggerValueChanged">是否要触发数据变化事件</param>
        public virtual void SetData(string _text, object _value, bool _isTriggerValueChanged = false)
        {
        }

		/// <summary>
		/// 设置数据值
		/// </summary>
		public virtual void SetData(string _text, object _value, object _tag, bool _isTriggerValueChanged = false)
		{
		}

		/// <summary>
		/// Empty here, like the sibling overloads; derived controls give _action its meaning.
		/// </summary>
		public virtual void SetData(string _action, string _text, object _value, object _tag, bool _isTriggerValueChanged = false)
		{
		}

		/// <summary>
		/// 中断依赖数据
		/// </summary>
		public virtual void SetData(object _data)
        {
        }

        /// <summary>
        /// 刷新内容
        /// </summary>
        public virtual void RefreshContent()
        {
        }

        /// <summary>
		/// 设置焦点
		/// </summary>
		public virtual void SetFocus(bool _isOnlyTag = false)
		{
		}

        /// <summary>
		/// 关闭弹出的窗口
		/// </summary>
		public virtual void HidePopupForm()
		{
		}

		/// <summary>
		/// 设置提示信息
		/// </summary>
		public virtual void SetTip(string _tip)
		{
		}

        /// <summary>
		/// 获取可用状态
		/// </summary>
		protected bool GetEnabled()
		{
			// Walks from this control up through each Parent and returns false at the first
			// disabled one. For example, a control whose own Enabled is true but which sits in a
			// disabled panel gives false. Reaching a null Parent without finding one gives true.
			Control control = this;
			while (control != null)
			{
				if (!control.Enabled)
				{
					return false;
				}

				control = control.Parent;
			}

			return true;
		}

		/// <summary>
		/// Run by the ReadOnly setter after the field changes. It does nothing here, so read-only
		/// state takes effect only in overrides.
		/// </summary>
		protected virtual void SetReadonly()
		{
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the container only on an explicit Dispose and only when it exists, then
			// lets the base release the control.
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
			this.Name = "WinSelect";
			this.Size = new System.Drawing.Size(297, 21);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
    }
    #endregion
}
