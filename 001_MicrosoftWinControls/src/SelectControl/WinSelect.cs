/*
 * A selection box built from a UserControl that holds a borderless TextBoxEx and a DropDownArrow
 * button, and opens a popup form from which a value is picked. Text and Value are read from and
 * written to the object in Data through the property names in Binder, using Entity helpers.
 * TextBox.Text and TextBox.Tag hold the shown text and the current value. Typing, Enter and the
 * button go through ShowPopupForm, which chooses either the lazily built FilterForm or the
 * caller's SelectForm from SearchMode and the action, positions it and raises BeforeShowDialog and
 * AfterShowDialog. A chosen item is applied through SetData, which writes Text and Value, hides
 * the popup, raises ValueChanged when the text changed and then AfterSelect. The shared flags
 * IsFocused, IsSaving and m_isInputing stop focus-loss and text-change handling from firing while
 * a popup is open or a result is being saved.
 */
using Microsoft.Common;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Microsoft.WinControls.SelectControl
{
    public class WinSelect : UserControl
    {
        /// <summary>
        /// Inner text box; its Text holds the shown text and its Tag holds the current value, which
        /// the Value getter returns.
        /// </summary>
        public TextBoxEx TextBox;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Interval is 10 ms; the tick handler stops the timer at once, so it fires a single time
        /// for each Start.
        /// </summary>
        private Timer popupFormColse_timer;
        private ToolTip tip;
        public DropDownArrow button;
        /// <summary>
        /// Created on first read of FilterForm, with its type fixed by SelectMode at that moment;
        /// ClearForms resets it to null so the next read builds it again.
        /// </summary>
        private Form m_filterFrom;
        /// <summary>
        /// Supplied by the caller; after a modal show ShowPopupForm clears only the filter forms,
        /// so this reference survives unless ClearForms is called directly.
        /// </summary>
        private Form m_selectForm;

        

        #region custom events

        /// <summary>
        /// The events are public delegate fields invoked with a null check; assigning with =
        /// replaces any handler added earlier, while += adds to them.
        /// </summary>
        public KeyEventHandler AfterKeyDown;
        public KeyEventHandler AfterKeyUp;
        /// <summary>
        /// Raised from textBox_textChanged with the inner TextBox as sender, whereas most other
        /// events pass this control.
        /// </summary>
        public EventHandler TextChanged;

        /// <summary>
        /// Raised only from SetData, and only when the caller asks for it and the new text differs
        /// from PreviousText or the call is a finished sync.
        /// </summary>
        public SelectControlDataChangedHandler ValueChanged;
        public EventHandler LostFocused;
        /// <summary>
        /// When a handler returns true, ShowPopupForm shows nothing and leaves PopupForm unchanged.
        /// </summary>
        public SelectControlShowDialogHandler BeforeShowDialog;
        public SelectControlShowDialogHandler AfterShowDialog;
        public WinSelectAfterSelected AfterSelect;
        public EventHandler ButtonClick;

        #endregion

        /// <summary>
        /// In Dynamic mode typing opens SelectForm; in Static mode Enter or the button opens
        /// FilterForm when the text is not blank.
        /// </summary>
        private SearchResultMode m_searchMode = SearchResultMode.Dynamic;
        private DialogPresentPosition m_dialogPresentPosition = DialogPresentPosition.ScreenCetner;
        /// <summary>
        /// The Radius setter only stores this value; it is used by OnPaint for the arc fill, the
        /// clip and the border.
        /// </summary>
        private int m_radius = 0;//r圆角角度
        private Color m_borderColor = Color.Silver;
        private Color m_focusForeColor = Color.White;
        private Color m_focusBackColor = Color.FromArgb(108, 139, 211);
        /// <summary>
        /// OnPaint uses this as the border colour while the control has focus.
        /// </summary>
        private Color m_focusBorderColor = Color.Empty;
        private Color m_disableForeColor = SystemColors.GrayText;
        private Color m_disabledBackColor = Color.FromArgb(210, 210, 210);
        private Color m_disabledBorderColor = Color.Silver;
        private SelectMode m_selectMode;
        /// <summary>
        /// RefreshFace_Status copies this to TextBox.ReadOnly, and while it is true the text is
        /// drawn in DisableForeColor on the normal BackColor.
        /// </summary>
        private bool m_readonly = true;//是否可以编辑
        /// <summary>
        /// When true, Enter and the button raise ButtonClick instead of opening FilterForm, even in
        /// Static mode.
        /// </summary>
        private bool m_isManualPopupForm;
        private BindConfig m_binder = new BindConfig();
        /// <summary>
        /// EnterText and EnterValue are captured only when focus arrives while IsFocused is false,
        /// whereas PreviousText and PreviousValue are refreshed on every enter and on every Text or
        /// Value write.
        /// </summary>
        private string m_enterText = "";
        private object m_enterValue = "";
        private string m_previousText = "";
        private object m_previousValue = null;
        /// <summary>
        /// While true and not in design mode, OnPaint skips drawing; resize, layout and RefreshFace
        /// clear it so the next paint redraws.
        /// </summary>
        private bool m_isInited = false;
        /// <summary>
        /// Set by SetFocus and cleared by SetLostStatus; while it is true, the deferred
        /// winSelect_leave returns without hiding the popup or raising LostFocused.
        /// </summary>
        private bool m_isFocused = false;
        /// <summary>
        /// True only for the span of textBox_textChanged, so HidePopupForm calls raised during that
        /// span leave the popup open.
        /// </summary>
        private bool m_isInputing = false;
        /// <summary>
        /// Set by SetData for the "dialog" action; key-up and text-change handling return early
        /// until it is cleared.
        /// </summary>
        private bool m_isSaving = false;
        private bool m_isSaved = false;
        private bool m_isClearTextWhenEsc = false;
        private bool m_isSelectTextWhenEnter = true;
        private SaveReturnConfig m_returnConfig = new SaveReturnConfig();
        private object m_data;
        /// <summary>
        /// m_popupForm is the form last fetched by ShowPopupForm even if the show is cancelled;
        /// m_currentPopupForm, exposed as PopupForm, is set only when the show goes ahead and is
        /// what Escape, SetData and HidePopupForm hide.
        /// </summary>
        private Form m_popupForm, m_currentPopupForm;
        private object m_tag;
        private object m_config;
        /// <summary>
        /// Handlers are attached to the Custom* delegate slots of TextBoxEx and DropDownArrow
        /// rather than to the standard events. The button's key-up shares textBox_keyUp, so Enter
        /// and Escape behave the same there.
        /// </summary>
        public WinSelect()
        {
            InitializeComponent(); 

            TextBox.IsShowInputPrompt = true;
            TextBox.IsShowInputPromptWhenFocused = true; 
            TextBox.CustomMouseDown = new MouseEventHandler(textBox_mouseDown);
            TextBox.CustomEnter = new EventHandler(textBox_enter);
            TextBox.CustomLeave = new EventHandler(textBox_leave);
            TextBox.CustomKeyDown = new KeyEventHandler(textBox_keyDown);
            TextBox.CustomKeyUp = new KeyEventHandler(textBox_keyUp);
            TextBox.CustomTextChanged = new EventHandler(textBox_textChanged);
            button.CustomMouseEnter = new EventHandler(button_mouseEnter);
            button.CustomMouseLeave = new EventHandler(button_mouseLeave);
            button.CustomEnter = new EventHandler(button_enter);
            button.CustomLeave = new EventHandler(button_leave);
            button.CustomClick = new EventHandler(button_click);
            button.CustomKeyUp = new KeyEventHandler(textBox_keyUp);
        }
        /// <summary>
        /// Reading FilterForm here creates a dropdown form if none exists yet before closing it;
        /// any exception from closing or disposing is swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (FilterForm != null) FilterForm.Close();
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch { }
        }
        #region properties
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }
        [Description("Custom")]
        public Color FocusForeColor
        {
            get { return m_focusForeColor; }
            set { m_focusForeColor = value; }
        }
        [Description("Custom")]
        public Color FocusBackColor
        {
            get { return m_focusBackColor; }
            set { m_focusBackColor = value; }
        }
        [Description("Custom")]
        public Color FocusBorderColor
        {
            get { return m_focusBorderColor; }
            set { m_focusBorderColor = value; }
        }
        public Color DisableForeColor
        {
            get { return m_disableForeColor; }
            set { m_disableForeColor = value; }
        }
        public Color DisabledBackColor
        {
            get { return m_disabledBackColor; }
            set { m_disabledBackColor = value; }
        }
        public Color DisabledBorderColor
        {
            get { return m_disabledBorderColor; }
            set { m_disabledBorderColor = value; }
        }
        /// <summary>
        /// The setter calls RefreshFace so layout and colours follow the new style; OnSizeChanged
        /// also checks the style's name.
        /// </summary>
        [Description("set control falt style")]
        public SelectButtonStyle SelectButtonStyle
        {
            get { return button.ButtonStyle; }
            set
            {
                button.ButtonStyle = value;
                RefreshFace();
            }
        }
        public SearchResultMode SearchMode
        {
            get { return m_searchMode; }
            set { m_searchMode = value; }
        }
        public DialogPresentPosition DialogPresentPosition
        {
            get { return m_dialogPresentPosition; }
            set { m_dialogPresentPosition = value; }
        }
        /// <summary>
        /// Read on the first FilterForm access and passed to each popup in SetPopupForm; after
        /// FilterForm exists, a change does not swap the form type until ClearForms runs.
        /// </summary>
        [DefaultValue(SelectMode.One)]
        public SelectMode SelectMode
        {
            get { return this.m_selectMode; }
            set { this.m_selectMode = value; }
        }
        public bool ReadOnly
        {
            get { return m_readonly; }
            set
            {
                m_readonly = value;
                RefreshFace();
            }
        }
        public bool IsManualPopupFrom
        {
            get { return this.m_isManualPopupForm; }
            set { this.m_isManualPopupForm = value; }
        }
        /// <summary>
        /// Content serialization makes the designer write the BindConfig's own properties instead
        /// of replacing the object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BindConfig Binder
        {
            get { return m_binder; }
            set { m_binder = value; }
        }
        public SaveReturnConfig ReturnConfig
        {
            get { return m_returnConfig; }
            set { m_returnConfig = value; }
        }
        public string EnterText
        {
            get { return m_enterText; }
            set { m_enterText = value; }
        }
        public object EnterValue
        {
            get { return m_enterValue; }
            set { m_enterValue = value; }
        }
        [Browsable(false)]
        public string PreviousText
        {
            get { return m_previousText; }
            set { m_previousText = value; }
        }
        [Browsable(false)]
        public object PreviousValue
        {
            get { return m_previousValue; }
            set { m_previousValue = value; }
        }

        /// <summary>
        /// When Data and DisplayMemeber are set, every read rebuilds the text from Data and stores
        /// it in TextBox.Text as a side effect. With ListName, the nested object at that path is
        /// formatted by GetValueString with the tail member. Without it, the display property gets
        /// the tail property appended in brackets: Name "Ann" with tail Code "A1" gives "Ann(A1)".
        /// </summary>
        [Browsable(false)]
        [Description("set control text")]
        public string Text
        {
            get
            {
                if (Data != null && Binder != null && !string.IsNullOrEmpty(Binder.DisplayMemeber))
                {
                    string t = "";
                    if (Data != null && !string.IsNullOrEmpty(Binder.ListName))
                    {
                        object obj = Entity.GetComplexProperty(Data, Binder.ListName);
                        if (obj != null) t = Entity.GetValueString((object)obj, Binder.DisplayMemeber, Binder.TailMemeber, false);
                    }
                    else
                    {
                        t = Entity.GetProperty<string>(Data, Binder.DisplayMemeber);
                        if (Binder != null && !string.IsNullOrEmpty(Binder.TailMemeber))
                        {
                            string t2 = Entity.GetProperty<string>(Data, Binder.TailMemeber);
                            t += "(" + t2 + ")";
                        }
                    }
                    TextBox.Text = t;
                }
                return TextBox.Text;
            }
            // PreviousText is taken before the write. Data is updated only when there is no
            // ListName; for list-bound text, only TextBox changes, and the next read rebuilds it
            // from Data.
            set
            {
                this.PreviousText = TextBox.Text;
                if (Data != null && Binder != null && string.IsNullOrEmpty(Binder.ListName) && !string.IsNullOrEmpty(Binder.DisplayMemeber))
                {
                    Entity.SetProperty(Data, Binder.DisplayMemeber, value);
                }
                TextBox.Text = value;
            }
        }

        [Browsable(false)]
        [Description("set control value")]
        public object Value
        {
            // Follows the same rules as Text, using ValueMemeber, no tail and TextBox.Tag as the
            // cache.
            get
            {
                object obj = null;
                if (Data != null && Binder != null && !string.IsNullOrEmpty(Binder.ValueMemeber))
                {
                    if (!string.IsNullOrEmpty(Binder.ListName))
                    {
                        object obj2 = Entity.GetComplexProperty(Data, Binder.ListName);
                        if (obj2 != null) obj = Entity.GetValueString((object)obj2, Binder.ValueMemeber, (string)null, false);
                    }
                    else
                    {
                        obj = Entity.GetProperty(Data, Binder.ValueMemeber);
                    }
                    TextBox.Tag = obj;
                }
                return TextBox.Tag;
            }
            set
            {
                // Like Text, PreviousValue keeps the value from before the write.
                this.PreviousValue = TextBox.Tag;
                // Data gets the value only when there is no ListName, the same rule the Text
                // setter uses.
                if (Data != null && Binder != null && string.IsNullOrEmpty(Binder.ListName) && !string.IsNullOrEmpty(Binder.ValueMemeber))
                {
                    Entity.SetProperty(Data, Binder.ValueMemeber, value);
                }
                TextBox.Tag = value;
            }
        }
        [Description("data")]
        [Browsable(false)]
        public object Data { get => m_data; set => m_data = value; }
        public object tag { get => m_tag; set => m_tag = value; }

        public string Prompt
        {
            get { return TextBox.InputPrompt; }
            set { TextBox.InputPrompt = value; }
        }
        [Browsable(false)]
        public object Config { get => m_config; set => m_config = value; }


        /// <summary>
        /// click the drop button,show this form
        /// </summary>
        [Browsable(false)]
        [Description("the search result form")]
        private Form FilterForm
        {
            get
            {
                if (m_filterFrom == null)
                {
                    if (this.SelectMode == SelectMode.One)
                    {
                        m_filterFrom = new FrmDropDownListOne();
                    }
                    else
                    {
                        m_filterFrom = new FrmDropDownListMutil();
                    }
                }
                return m_filterFrom;
            }
        }
        /// <summary>
        /// setSelectDialog
        /// </summary>
        [Description("select form")]
        [Browsable(false)]
        public Form SelectForm
        {
            get { return m_selectForm; }
            set { m_selectForm = value; }
        }
        [Browsable(false)]
        private Form PopupForm { get => m_currentPopupForm; set => m_currentPopupForm = value; }
        public bool IsInited
        {
            get { return m_isInited; }
            set { m_isInited = value; }
        }
        /// <summary>
        /// focus status: it default was false but if the popupform is show is true
        /// </summary>
        [Browsable(false)]
        public bool IsFocused
        {
            get { return m_isFocused; }
            set { m_isFocused = value; }
        }
        [Browsable(false)]
        public bool IsSaving
        {
            get { return m_isSaving; }
            set { m_isSaving = value; }
        }
        [Browsable(false)]
        public bool IsSaved
        {
            get { return m_isSaved; }
            set { m_isSaved = value; }
        }
        public bool IsClearTextWhenEsc
        {
            get { return m_isClearTextWhenEsc; }
            set { m_isClearTextWhenEsc = value; }
        }
        public bool IsSelectTextWhenEnter
        {
            get { return m_isSelectTextWhenEnter; }
            set { m_isSelectTextWhenEnter = value; }
        }


        #endregion

        #region event controll
        /// <summary>
        /// Attached by BindFromEvent to every ancestor form, so resizing any of them forces a
        /// repaint on the next paint and hides the popup.
        /// </summary>
        private void win_resize(object sender, EventArgs e)
        {
            m_isInited = false;
            HidePopupForm();
        }
        /// <summary>
        /// Attached by BindFromEvent to MouseDown of every ancestor control, so a click elsewhere
        /// in the window hides the popup.
        /// </summary>
        private void win_click(object sender, EventArgs e)
        {
            HidePopupForm();
        }
        /// <summary>
        /// Positioning FilterForm here creates it on load. BindFromEvent is passed to
        /// UIAssistor.AsyncCall by name, so renaming that method would not be caught by the
        /// compiler.
        /// </summary>
        private void winSelect_load(object sender, EventArgs e)
        {
            if (FilterForm != null)
            {
                FilterForm.Location = UIAssistor.GetPopupFormLoction(this, FilterForm);
            }
            RefreshFace();
            UIAssistor.AsyncCall(this, "BindFromEvent", null, 500);
        }
        /// <summary>
        /// Reached through SetLostStatus. If IsFocused has been set again by then, for example
        /// because focus moved from TextBox to the button, whose enter calls SetFocus, the popup
        /// stays and LostFocused is not raised.
        /// </summary>
        private void winSelect_leave(object sender, EventArgs e)
        {
            if (IsFocused) return;
            if (PopupForm != null)
            {
                PopupForm.Visible = false;
            }
            if (LostFocused != null)
            {
                LostFocused(this, e);
            }
        }

        private void textBox_mouseDown(object sender, MouseEventArgs e)
        {
            HidePopupForm();
        }
        /// <summary>
        /// Outside Dynamic mode an open popup is hidden on entry. SelectAll is invoked on TextBox
        /// by name through AsyncCall.
        /// </summary>
        private void textBox_enter(object sender, EventArgs e)
        {
            if (!IsFocused)
            {
                EnterText = Text;
                EnterValue = Value;
            }
            IsSaved = false;
            PreviousText = Text;
            PreviousValue = Value;
            if (PopupForm != null && SearchMode != SearchResultMode.Dynamic)
            {
                PopupForm.Visible = false;
            }
            SetFocus();

            if (IsSelectTextWhenEnter)
            {
                UIAssistor.AsyncCall(TextBox, "SelectAll", null, 100);
            }
        }
        private void textBox_leave(object sender, EventArgs e)
        {
            SetLostStatus(e);
        }
        private void textBox_keyDown(object sender, KeyEventArgs e)
        {
            if (AfterKeyDown != null)
            {
                AfterKeyDown(this, e);
            }
        }
        /// <summary>
        /// focus shift use  textbox_keyDown
        /// </summary>
        private void textBox_keyUp(object sender, KeyEventArgs e)
        {
            // Returns at once while SetData is saving a dialog result, so no popup opens and no
            // text is restored in that window.
            if (IsSaving) return;
            if (AfterKeyUp != null)
            {
                AfterKeyUp(sender, e);
            }
            switch (e.KeyCode)
            {
                // Static mode with non-blank trimmed text and no manual popup opens FilterForm;
                // every other case raises ButtonClick with the KeyEventArgs passed as EventArgs.
                case Keys.Return:
                    if (SearchMode == SearchResultMode.Static && TextBox.Text.Trim() != "" && !IsManualPopupFrom)
                    {
                        ShowPopupForm("textChanged");
                    }
                    else
                    {
                        if (ButtonClick != null)
                        {
                            ButtonClick(this, (EventArgs)e);
                        }
                    }
                    break;
                // The first Escape closes a visible popup; only when none is visible are the text
                // and value restored from PreviousText and PreviousValue, or cleared when
                // IsClearTextWhenEsc is set.
                case Keys.Escape:
                    if (PopupForm != null && PopupForm.Visible)
                    {
                        PopupForm.Visible = false;
                    }
                    else
                    {
                        Text = IsClearTextWhenEsc ? "" : PreviousText;
                        Value = IsClearTextWhenEsc ? "" : PreviousValue;
                    }
                    break;
            }
        }
        private void textBox_textChanged(object sender, EventArgs e)
        {
            // Programmatic changes, made while TextBox lacks focus, and changes during a save are
            // ignored.
            if (!TextBox.Focused || IsSaving) return;
            
            m_isInputing = true;
            // In Dynamic mode an empty box hides SelectForm, and the first non-empty text opens
            // it; in Static mode typing hides FilterForm, which Enter or the button opens again.
            if (SearchMode == SearchResultMode.Dynamic && SelectForm != null && !IsSaving)
            {
                if (string.IsNullOrEmpty(TextBox.Text))
                {
                    SelectForm.Visible = false;
                }
                else if (!SelectForm.Visible)
                {
                    ShowPopupForm("textChanged");
                }
            }
            else if (SearchMode == SearchResultMode.Static)
            {
                FilterForm.Visible = false;
            }
            // Focus is put back on TextBox after the popup may have taken it and again after
            // TextChanged handlers, which may move it.
            TextBox.Focus();
            if (TextChanged != null) TextChanged(TextBox, e);
            TextBox.Focus();
            m_isInputing = false;
        }
        private void button_mouseEnter(object sender, EventArgs e)
        {
            button.BackColor = SystemColors.ButtonFace;
        }
        private void button_mouseLeave(object sender, EventArgs e)
        {
            button.BackColor = this.TextBox.BackColor;
        }
        private void button_enter(object sender, EventArgs e)
        {
            SetFocus();
        }
        private void button_leave(object sender, EventArgs e)
        {
            SetLostStatus(e);
        }
        /// <summary>
        /// Sets focus first so IsFocused is true before a popup opens; the branch matches the Enter
        /// key in textBox_keyUp.
        /// </summary>
        private void button_click(object sender, EventArgs e)
        {
            SetFocus();  
            if (SearchMode == SearchResultMode.Static  && TextBox.Text.Trim() != "" && !IsManualPopupFrom)
            {
                ShowPopupForm("textChanged");
            }else
            {
                if (ButtonClick != null)
                {
                    ButtonClick(this, e);
                }                
            }
        }
        private void frmPopup_visibleChanged(object sender, EventArgs e)
        {
            if (!m_popupForm.Visible) m_popupForm = null;
        }
        private void frmPopup_closed(object sender, EventArgs e)
        {
            IsFocused = false;
            popupFormColse_timer.Start();
        }
        /// <summary>
        /// Moves focus to the parent after a popup closes, unless FilterForm is showing; reading
        /// FilterForm here creates it if it is null.
        /// </summary>
        private void frmPopupCloseTimer_Tick(object sender, EventArgs e)
        {
            popupFormColse_timer.Stop();
            if (this.Parent != null&& !FilterForm.Visible)
            {
                this.Parent.Focus();
            }
        }

        #endregion

        /// <summary>
        /// Clears m_isInited so the next OnPaint redraws, then re-lays out the parts and reapplies
        /// the state colours.
        /// </summary>
        public void RefreshFace()
        {
            m_isInited = false;
            this.button.Refresh();
            RefreshFace_Size();
            RefreshFace_Status();
        }
        /// <summary>
        /// Reads only DisplayMemeber, directly on Data and ignoring ListName and TailMemeber; a
        /// null property leaves the text unchanged.
        /// </summary>
        public void RefreshData()
        {
            if (Data == null || string.IsNullOrEmpty(this.Binder.DisplayMemeber)) return;
            object value = Entity.GetProperty(Data, this.Binder.DisplayMemeber);
            if (value != null) TextBox.Text = value.ToString();
            TextBox.Focus();
        }
        /// <summary>
        /// Passes a null action, so no dialog-save handling applies.
        /// </summary>
        public void SetData(string _text, object _value, bool _isTriggerValueChanged = false)
        {
            this.SetData(null, _text, _value, null, _isTriggerValueChanged);
        }
        public void SetData(string _text, object _value, object _tag, bool _isTriggerValueChanged = false)
        {
            this.SetData(null, _text, _value, _tag, _isTriggerValueChanged);
        }

        /// <summary>
        /// isDiff is true when the new text differs from PreviousText or _isFinishedSync is set.
        /// For example, PreviousText "A", new text "A" and no sync give false, so ValueChanged is
        /// skipped. A "dialog" call with _isFinishedSync skips the Text and Value writes but still
        /// counts as different. pretext is read before the Text setter overwrites PreviousText.
        /// </summary>
        public void SetData(string _action, string _ntext, object _nvalue, object _tag, bool _isTriggerValueChanged = false, bool _isFinishedSync = false)
        {
            if (_action == "dialog") m_isSaving = true;
            string pretext = PreviousText == null ? "" : PreviousText;
            if (_ntext == null) _ntext = "";
            bool isDiff = (_ntext.Equals(pretext) && !_isFinishedSync) ? false : true;

            if (_action != "dialog" || !_isFinishedSync)
            {
                this.Text = _ntext;
                this.Value = _nvalue;
            }
            // This is Control.Tag, not the lowercase tag property.
            this.Tag = _tag;
            // A popup opened centred on its parent stays visible; others are hidden once a value
            // is set.
            if (PopupForm != null && PopupForm.StartPosition != FormStartPosition.CenterParent)
            {
                PopupForm.Visible = false;
            }
            if (_isTriggerValueChanged && isDiff != false && ValueChanged != null)
            {
                ValueChanged(this, Data, Text, Value, _tag);
                if (!_isFinishedSync)
                {

                    PreviousText = Text;
                }
                else
                {
                    PreviousText = TextBox.Text;
                }
            }
            // For a dialog, PreviousText and PreviousValue become the chosen pair, so a later
            // Escape restores it rather than the text from before the dialog.
            if (_action == "dialog")
            {
                PreviousText = _ntext;
                PreviousValue = _nvalue;
            }
            // Runs for every action, so IsSaving is also cleared after non-dialog calls;
            // AfterSelect is raised whether or not ValueChanged was.
            UIAssistor.AsyncSetObjectValue(this, "IsSaving", false, 200);
            if (AfterSelect != null) AfterSelect(this, _tag);
        }
        /// <summary>
        /// Text = Text reads the shown text from the new Data and writes it back, loading TextBox
        /// and also setting PreviousText to the old text. Value works the same way. List-bound
        /// setups are skipped here and reloaded by RefreshContent.
        /// </summary>
        public void SetData(object _data)
        {
            Data = _data;
            if (string.IsNullOrEmpty(this.Binder.ListName))
            {
                if (!string.IsNullOrEmpty(this.Binder.DisplayMemeber))
                {
                    this.Text = this.Text;
                }
                if (!string.IsNullOrEmpty(this.Binder.ValueMemeber))
                {
                    this.Value = this.Value;
                }
            }
        }
        /// <summary>
        /// For list-bound setups, the setters skip writing to Data, so this only reloads TextBox
        /// from Data and moves the Previous values.
        /// </summary>
        public void RefreshContent()
        {
            if (Data == null || string.IsNullOrEmpty(this.Binder.ListName)) return;
            if (!string.IsNullOrEmpty(this.Binder.DisplayMemeber))
            {
                this.Text = this.Text;
            }
            if (!string.IsNullOrEmpty(this.Binder.ValueMemeber))
            {
                this.Value = this.Value;
            }
        }
        /// <summary>
        /// With _isOnlyTag true, the control is only marked as focused, which keeps a deferred
        /// leave from hiding the popup.
        /// </summary>
        public void SetFocus(bool _isOnlyTag = false)
        {
            IsFocused = true;
            if (!_isOnlyTag) TextBox.Focus();
        }
        /// <summary>
        /// The tip is set on the control, TextBox and button because each shows its own tooltip.
        /// </summary>
        public void SetTip(string _tip)
        {
            tip.SetToolTip(this, _tip);
            tip.SetToolTip(TextBox, _tip);
            tip.SetToolTip(this.button, _tip);
        }

        /// <summary>
        /// Uses the "manual" action, so outside Dynamic mode FilterForm is shown and in Dynamic
        /// mode SelectForm is shown; it is modal by default.
        /// </summary>
        public void ShowPopupForm(bool _isDialog = true)
        {
            this.ShowPopupForm("manual", _isDialog);
        }

        /// <summary>
        /// Dropping SelectForm means the caller must assign it again before another Dynamic popup
        /// can open.
        /// </summary>
        public void ClearForms()
        {
            if (m_filterFrom != null) { m_filterFrom.Close(); m_filterFrom = null; }
            if (m_selectForm != null) { this.SelectForm.Close(); m_selectForm = null; }
            PopupForm = null;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RefreshFace();
        }
        protected override void OnAutoSizeChanged(EventArgs e)
        {
            base.OnAutoSizeChanged(e);
            RefreshFace();
        }
        protected override void InitLayout()
        {
            m_isInited = false;
            RefreshFace();
            base.InitLayout();
            this.Refresh();
        }
        /// <summary>
        /// Keeps TextBox in step with the new colour, using the same focus and disabled rules as
        /// OnPaint.
        /// </summary>
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            Color c = this.Focused ? this.FocusBackColor : this.BackColor;
            if (!this.Enabled) c = this.DisabledBackColor;
            TextBox.BackColor = c;
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            RefreshFace();
        }
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.RefreshFace();
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            // Styles whose names start with "sys", in any case, cap the height at 22 and force a
            // 9-point font; this branch does not call base.OnSizeChanged.
            if (SelectButtonStyle.ToString().Substring(0, 3).ToLower() == "sys")
            {
                if (this.Height > 22) this.Height = 22;
                this.Font = new Font(this.Font.FontFamily, 9);
            }
            else
            {
                base.OnSizeChanged(e);
            }
            RefreshFace();
            this.Refresh();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Once m_isInited is set, painting is skipped outside design mode until a layout or
            // state change clears it.
            if (m_isInited && !DesignMode) return;
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            // Parent must be non-null here; the clip area is first filled with the parent's colour
            // so the rounded corners blend into it.
            SolidBrush b = new SolidBrush(Parent.BackColor);
            g.FillRectangle(b, e.ClipRectangle);


            Color c = this.Focused ? this.FocusBackColor : this.BackColor;
            if (!this.Enabled) c = this.DisabledBackColor;
            Microsoft.WinControls.Common.ArcArgsData arg = GraphicsTool.ConvertToArcArguments(AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, this.Radius);
            // Width and height are reduced by one so the right and bottom edges fall inside the
            // drawable area.
            Rectangle rect = new Rectangle(e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
            BorderTool.FillArcArea(g, rect, c, Parent.BackColor, arg);
            BorderTool.ClipBorder(g, e.ClipRectangle, c, this.Radius);

            Color fc = this.Focused ? this.FocusBorderColor : this.BorderColor;
            if (!this.Enabled) fc = this.DisabledBorderColor;
            BorderTool.DrawArcBorder(g, e.ClipRectangle, fc, this.Radius);
            // m_isInited is set back to true by name through UIAssistor.AsyncSetObjectValue after
            // drawing.
            UIAssistor.AsyncSetObjectValue(this, "m_isInited", true, 200);
        }

        /// <summary>
        /// Each call adds the handlers again, so it is run once, from winSelect_load.
        /// </summary>
        private void BindFromEvent()
        {
            //绑定父窗口的大小变动和点击事件
            for (Form _form = this.ParentForm; _form != null; _form = _form.ParentForm)
            {
                _form.Resize += new EventHandler(win_resize);
            }
            for (Control _control = this.Parent; _control != null; _control = _control.Parent)
            {
                _control.MouseDown += new MouseEventHandler(win_click);
            }
        }
        private void RefreshFace_Size()
        {
            // The left inset is at least 2 and the right inset at least 3, taken from Padding.
            int l = this.Padding.Left <= 1 ? 2 : this.Padding.Left;
            int r = this.Padding.Right <= 2 ? 3 : this.Padding.Right; 
            int x = l, y = (this.Bounds.Height - TextBox.Height) / 2; if (y < 0) y = 0;
            TextBox.Location = new Point(x, y);
            TextBox.Width = this.Bounds.Width - l - r-button.Width -3;

            //width
            button.Width = (this.Height <= 22) ? 16 : 22;
            button.Height = this.Height - 6;
            x = this.Bounds.Width - r - (button.Width); y = (this.Bounds.Height - button.Height) / 2; if (y < 0) y = 0;
            button.Location = new Point(x, y);
        }
        /// <summary>
        /// Later checks override earlier ones: disabled beats read-only, which beats the focus
        /// colours.
        /// </summary>
        protected void RefreshFace_Status()
        {
            TextBox.ForeColor = this.Focused ? FocusForeColor : this.ForeColor;
            TextBox.BackColor = this.Focused ? FocusBackColor : this.BackColor;
            button.BackColor = TextBox.BackColor;
            TextBox.ReadOnly = this.ReadOnly;
            if (ReadOnly)
            {
                TextBox.ForeColor = DisableForeColor;
                TextBox.BackColor = this.BackColor;
            }
            if (!this.Enabled)
            {
                TextBox.ForeColor = DisableForeColor;
                TextBox.BackColor = DisabledBackColor;
            }
          
        }
        #region PopupForm
        private void SetPopupFormLocation()
        {
            if (FilterForm == null) return;
            if (this.DialogPresentPosition == DialogPresentPosition.DropdownList)
            {
                FilterForm.StartPosition = FormStartPosition.Manual;
                FilterForm.FormBorderStyle = FormBorderStyle.None;
                FilterForm.Location = UIAssistor.GetPopupFormLoction(this, this.PopupForm);
            }
            else
            {
                FilterForm.FormBorderStyle = FormBorderStyle.Sizable;
                FilterForm.MinimizeBox = true;
                FilterForm.MaximizeBox = true;
            }
        }
        /// <summary>
        /// BeforeShowDialog runs after the form is positioned; the interface flags are set after
        /// the form is shown, or, for a modal form, after it closes.
        /// </summary>
        private void ShowPopupForm(string _action, bool _isShowDialog = false)
        {
            Form frm = m_popupForm = this.GetPopupForm(_action);
            if (frm == null) return;
            SetPopupForm(_action, frm);
            if (BeforeShowDialog != null && BeforeShowDialog(this.ParentForm, this, frm)) { }
            else
            {
                PopupForm = frm;
                if (!_isShowDialog)
                {
                    frm.Visible = true;
                    frm.BringToFront();
                }
                else
                {
                    // ShowDialog blocks here; the lines below run only after the dialog closes,
                    // and then ClearForms closes and releases the filter forms, but not the
                    // caller's select form.
                    frm.ShowDialog();
                }
                if (frm is SelectDialogInterface)
                {
                    SelectDialogInterface ifm = frm as SelectDialogInterface;
                    ifm.IsDialog = _isShowDialog;
                    ifm.IsHideWhenDeactivate = true;
                }
                if (AfterShowDialog != null)
                {
                    AfterShowDialog(this.ParentForm, this, frm);
                }
                if (_isShowDialog && frm != this.SelectForm)
                {
                    ClearForms();
                }
            }
        }

        /// <summary>
        /// The "textChanged" and "manual" actions always get a borderless form placed under the
        /// control, whatever DialogPresentPosition says; other actions get a sizable form centred
        /// on the screen.
        /// </summary>
        private void SetPopupForm(string _action, Form _popupForm)
        {
            if (_action == "textChanged" || _action == "manual" || this.DialogPresentPosition == DialogPresentPosition.DropdownList)
            {
                _popupForm.StartPosition = FormStartPosition.Manual;
                _popupForm.Location = UIAssistor.GetPopupFormLoction(this, _popupForm);
                _popupForm.FormBorderStyle = FormBorderStyle.None;
            }
            else
            {
                _popupForm.StartPosition = FormStartPosition.CenterScreen;
                _popupForm.FormBorderStyle = FormBorderStyle.Sizable;
            }
            _popupForm.MaximizeBox = false;
            _popupForm.MinimizeBox = false;
            
            if (_popupForm is SelectDialogInterface)
            {
                SelectDialogInterface ifm = _popupForm as SelectDialogInterface;
                ifm.EditControl = this;
                ifm.SelectMode = this.SelectMode;
            }
        }

        /// <summary>
        /// Dynamic mode always uses SelectForm, which can be null, and then ShowPopupForm returns
        /// without showing anything.
        /// </summary>
        private Form GetPopupForm(string _action)
        {
            if (SearchMode != SearchResultMode.Dynamic && (_action == "textChanged" || _action == "manual"))
            {
                return FilterForm;
            }
            return SelectForm;
        }

        /// <summary>
        /// Skipped while the text-change handler runs, so the popup it just opened is not closed by
        /// events raised during typing.
        /// </summary>
        public void HidePopupForm()
        {
            if (PopupForm != null && !m_isInputing) PopupForm.Visible = false;
        }
        #endregion

        #region errrrrrrrrrrrrr
        /// <summary>
        /// Walks the parent chain and returns false as soon as any ancestor is disabled.
        /// </summary>
        protected bool GetEnabled()
        {
            for (Control ctr = this; ctr != null; ctr = ctr.Parent)
            {
                if (ctr.Enabled == false) return false;
            }
            return true;
        }

        /// <summary>
        /// Clears IsFocused now and checks it again in winSelect_leave, which is invoked by name
        /// with a 100 argument, so a quick move of focus within the control cancels the leave.
        /// </summary>
        private void SetLostStatus(EventArgs e)
        {
            IsFocused = false;
            UIAssistor.AsyncCall(this, "winSelect_leave", new object[] { this, e }, 100);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// TextBox starts read-only, matching the default of m_readonly.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.popupFormColse_timer = new System.Windows.Forms.Timer(this.components);
            this.tip = new System.Windows.Forms.ToolTip(this.components);
            this.button = new Microsoft.WinControls.SelectControl.DropDownArrow();
            this.TextBox = new Microsoft.WinControls.SelectControl.TextBoxEx();
            this.SuspendLayout();
            // 
            // popupFormColse_timer
            // 
            this.popupFormColse_timer.Interval = 10;
            this.popupFormColse_timer.Tick += new System.EventHandler(this.frmPopupCloseTimer_Tick);
            // 
            // button
            // 
            this.button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button.BackColor = System.Drawing.SystemColors.Control;
            this.button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button.ButtonStyle = Microsoft.WinControls.SelectButtonStyle.None;
            this.button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button.Location = new System.Drawing.Point(177, 2);
            this.button.Margin = new System.Windows.Forms.Padding(0);
            this.button.Name = "button";
            this.button.Size = new System.Drawing.Size(13, 14);
            this.button.TabIndex = 1;
            this.button.TabStop = false;
            // 
            // TextBox
            // 
            this.TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox.InputPrompt = null;
            this.TextBox.IsShowInputPrompt = true;
            this.TextBox.IsShowInputPromptWhenFocused = true;
            this.TextBox.Location = new System.Drawing.Point(2, 2);
            this.TextBox.Margin = new System.Windows.Forms.Padding(0);
            this.TextBox.Name = "TextBox";
            this.TextBox.PromptOffsetY = 0;
            this.TextBox.ReadOnly = true;
            this.TextBox.Size = new System.Drawing.Size(170, 14);
            this.TextBox.TabIndex = 3;
            // 
            // WinSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.Controls.Add(this.button);
            this.Controls.Add(this.TextBox);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "WinSelect";
            this.Size = new System.Drawing.Size(196, 20);
            this.Load += new System.EventHandler(this.winSelect_load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
