/*
 * Base for a text-box-backed selection control that binds its displayed text and its value to
 * properties of an arbitrary Data object, as named by Binder. Text and Value each read along one
 * of two paths: a list property (Binder.ListName) formatted into a string, or a single property
 * whose current value is copied into InputBox and returned. With no binding they return the
 * InputBox state. The setters write the Data property first and then InputBox. InputBox must be
 * assigned before BackColor, Text or Value are used, and SetData, RefreshData, SetFocus and the
 * other virtual hooks are no-ops here.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.WinControls.ComModel;
using Microsoft.Common;

namespace Microsoft.WinControls.SelectControl
{
    public class SelectControlBase : UserControl
    {
        TextBoxEx m_inputBox = null;

        public TextBoxEx InputBox
        {
            get { return m_inputBox; }
            set { m_inputBox = value; }
        }
        Form m_filterFrom;
        Form m_selectForm;

        public KeyEventHandler AfterKeyUp;

        bool m_isSaving = false;
        public bool IsSaving
        {
            get { return m_isSaving; }
            set { m_isSaving = value; }
        }

        bool m_isFocused = false;
        public bool IsFocused
        {
            get { return m_isFocused; }
            set { m_isFocused = value; }
        }

        public SelectControlBase()
        {
            InitializeComponent();
        }

        public EventHandler EnterTextChanged;

        /// <summary>
        /// Holds the InputBox text as it was before the latest Text set; starts empty.
        /// </summary>
        string m_lastText = "";
        public string LastText
        {
            get { return m_lastText; }
            set { m_lastText = value; }
        }

        /// <summary>
        /// Defaults to true. Each set calls SetReadonly, which is a no-op here, so the flag changes
        /// nothing visible until that hook is overridden.
        /// </summary>
        bool m_readonly = true;
        [Category("Custom")]
        public bool ReadOnly
        {
            get { return m_readonly; }
            set
            {
                m_readonly = value;
                SetReadonly();
            }
        }

        [Category("Custom")]
        [Description("BackColor")]
        public System.Drawing.Color BackColor
        {
            get { return InputBox.BackColor; }
            set { InputBox.BackColor = value; }
        }

        BindConfig m_binder = new BindConfig();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BindConfig Binder
        {
            get { return m_binder; }
            set { m_binder = value; }
        }

        [Description("set control text")]
        [Category("Custom")]
        public string Text
        {
            get
            {
                // The list binding wins when ListName and DisplayMemeber are both set. The list
                // object is formatted with DisplayMemeber and TailMemeber, a null list reads as an
                // empty string, and InputBox.Text is left unchanged.
                if (Data != null && !string.IsNullOrEmpty(Binder.ListName) && !string.IsNullOrEmpty(Binder.DisplayMemeber))
                {
                    object list = Data.GetComplexProperty(Binder.ListName);
                    if (list == null)
                        return "";
                    return list.GetValueString(Binder.DisplayMemeber, Binder.TailMemeber, false);
                }
                // Direct binding: the property value, with the tail value in brackets when
                // TailMemeber is set, is pushed into InputBox.Text, so reading Text also refreshes
                // the box. For example, display "Cable" with tail "C-2" gives "Cable(C-2)".
                if (Data != null && !string.IsNullOrEmpty(Binder.DisplayMemeber))
                {
                    string value = Data.GetProperty<string>(Binder.DisplayMemeber);
                    if(!string.IsNullOrEmpty(Binder.TailMemeber))
                    {
                        string tail = Data.GetProperty<string>(Binder.TailMemeber);
                        value += "("+tail+")";
                    }
                    InputBox.Text = value;
                }
                return InputBox.Text;
            }
            set
            {
                // Captured before the box changes, so LastText holds the previous text even when
                // the new value is identical.
                LastText = InputBox.Text;
                if (Data != null && !string.IsNullOrEmpty(Binder.DisplayMemeber))
                {
                    // Only DisplayMemeber is written; neither the tail property nor a list binding
                    // is updated by a set.
                    Data.SetProperty(Binder.DisplayMemeber, value);
                }
                InputBox.Text = value;
            }
        }
        /// <summary>
        /// 获取或设置控件的值。
        /// </summary>
        [Description("set control value")]
        public object Value
        {
            get
            {
                // Same precedence as Text: the list path formats ValueMemeber with no tail and
                // returns a string, or "" for a null list, rather than the stored object.
                if (Data != null && !string.IsNullOrEmpty(Binder.ListName) && !string.IsNullOrEmpty(Binder.ValueMemeber))
                {
                    object list = Data.GetComplexProperty(Binder.ListName);
                    if (list == null)
                        return "";
                    return list.GetValueString(Binder.ValueMemeber, null, false);
                }
                if (Data != null && !string.IsNullOrEmpty(Binder.ValueMemeber))
                {
                    // The bound property's raw object is cached in InputBox.Tag, which is also
                    // where an unbound value is kept.
                    object value = Data.GetProperty(Binder.ValueMemeber);
                    InputBox.Tag = value;
                }
                return InputBox.Tag;
            }
            set
            {
                // The Data property is written first, then the same object goes into InputBox.Tag,
                // so a later unbound read returns it.
                if (Data != null && !string.IsNullOrEmpty(Binder.ValueMemeber))
                {
                    Data.SetProperty(Binder.ValueMemeber, value);
                }
                InputBox.Tag = value;
            }
        }

        object m_data;
        /// <summary>
        /// Gets or sets data
        /// </summary>
        [Description("data")]
        [Browsable(false)]
        public object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        object m_config;
        public object Config
        {
            get { return m_config; }
            set { m_config = value; }
        }


        public bool IsIgnoreDialogSetData { get; set; }



        [Category("Custom")]
        [Description("select form")]
        [Browsable(false)]
        public Form SelectForm
        {
            get { return m_selectForm; }
            set
            {
                m_selectForm = value;
            }
        }




        [Description("the search result form")]
        [Category("Custom")]
        [Browsable(false)]
        public Form FilterForm
        {
            get { return m_filterFrom; }
            set
            {
                // Null is ignored, so once a form is set it cannot be cleared through this
                // property, unlike SelectForm.
                if (value == null)
                    return;
                m_filterFrom = value;
            }
        }


        public SelectControlDataChangedHandler ValueChanged;
 
        public EventHandler AfterLostFocused;
  
        public SelectControlShowDialogHandler BeforeShowDialog;
      
        public SelectControlShowDialogHandler AfterShowDialog;


        public virtual void RefreshData()
        {
        }

        /// <summary>
        /// These overloads do nothing here; the flag defaults to false, presumably meaning
        /// ValueChanged is not raised unless asked.
        /// </summary>
        public virtual void SetData(string _text, object _value, bool _isTriggerValueChanged = false) { }

        public virtual void SetData(string _text, object _value,object _tag, bool _isTriggerValueChanged = false) { }

        public virtual void SetData(string _action,string _text, object _value, object _tag, bool _isTriggerValueChanged = false) { }


        /// <summary>
        /// Sets the data.
        /// </summary>
        public virtual void SetData(object _data)
        {

        }

        public virtual void RefreshContent()
        {
        }

        public virtual void SetFocus(bool _isOnlyTag = false)
        {

        }


        public virtual void HidePopupForm()
        {

        }

        public  virtual void SetTip(string _tip)
        {
            
        }

        /// <summary>
        /// Walks from this control up through every parent and returns false as soon as one is
        /// disabled; a control with no parent reports only its own Enabled.
        /// </summary>
        protected bool GetEnabled()
        {
            for (Control c = this; c != null; c = c.Parent)
            {
                if (!c.Enabled) return false;
            }
            return true;
        }
        protected virtual void SetReadonly()
        {

        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelectControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WinSelect";
            this.Size = new System.Drawing.Size(297, 21);
            this.ResumeLayout(false);

        }
    }
}
