/*
 * A TextBox that draws an input prompt as a separate Label placed over itself inside its parent,
 * and exposes Custom* delegate fields invoked from its event overrides. Setting InputPrompt to
 * text creates the label, and RefreshNote attaches it to the parent on first use, then restyles,
 * positions and shows or hides it. Resize, move, focus, key, text and alignment changes all call
 * RefreshNote, so the label follows the box. PreviousText and RefreshPreviousText let callers
 * snapshot the text and later test IsModify; EnterText records the text on focus entry.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls
{
    public class TextBoxEx : TextBox
    {
        #region - propeties -
        /// <summary>
        /// The Custom* members are public delegate fields, not events: assigning one replaces any
        /// handler set before, and each is invoked only after a null check.
        /// </summary>
        public EventHandler CustomMouseEnter;
        public EventHandler CustomMouseLeave;
        public MouseEventHandler CustomMouseDown;
        public EventHandler CustomClick;

        public EventHandler CustomEnter;
        public EventHandler CustomLeave;
        public KeyEventHandler CustomKeyUp;
        public KeyEventHandler CustomKeyDown;
        public EventHandler CustomTextChanged;

        public EventHandler MsgChanged;
        #region - No.7 input prompt -
        private string m_inputPrompt;
        /// <summary>
        /// GetWindowDC and ReleaseDC are declared here but never called in this class.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        #region - properties of prevention page's focus event exception when show and fill the InputPrompt -
        private bool m_isShowInputPrompt = true;
        private bool m_isShowInputPromptWhenFocused = true;
        
        public bool IsShowInputPrompt
        {
            get { return m_isShowInputPrompt; }
            set { m_isShowInputPrompt = value; }
        }
        public bool IsShowInputPromptWhenFocused
        {
            get { return m_isShowInputPromptWhenFocused; }
            set { m_isShowInputPromptWhenFocused = value; }
        }
        #endregion
        /// <summary>
        /// Created lazily by the InputPrompt setter and then added to the parent's Controls, not to
        /// this box.
        /// </summary>
        private Label lblNote = null;

        public string InputPrompt
        {
            get { return m_inputPrompt; }
            set 
            {
                // The label is created only once, the first time a non-empty prompt is set;
                // clearing the prompt later does not remove it.
                if (lblNote == null && !string.IsNullOrEmpty(value))
                {
                    lblNote = new Label();
                    lblNote.AutoSize = true;
                }
                m_inputPrompt = value;
            }
        }
        private int cm;
        /// <summary>
        /// Added to the vertical centring offset in GetNoteLocation; positive values move the
        /// prompt down.
        /// </summary>
        public int PromptOffsetY
        {
            get
            {
                return cm;
            }
            set
            {
                cm = value;
            }
        }
        #endregion
        private string m_enterText = "";
        public string EnterText
        {
            get
            {
                return this.m_enterText;
            }
            set
            {
                this.m_enterText = value;
            }
        }

        private string m_previousText = "";
        /// <summary>
        /// 变化前的值
        /// </summary>
        [Browsable(false)]
        public string PreviousText
        {
            get { return m_previousText; }
            set { m_previousText = value; }
        }
        /// <summary>
        /// 当前值是否有变化
        /// </summary>
        public bool IsModify
        {
            // True whenever Text differs from the last snapshot taken by RefreshPreviousText or
            // set through PreviousText.
            get { return m_previousText != Text; }
        }
        #endregion
        #region - procedures -

        #region - input prompt's events -
        /// <summary>
        /// for note label
        /// </summary>
        private void lblNote_click(object sender, EventArgs e)
        {
            // Clicking the overlaid label moves focus into the box, so the label does not block
            // clicking into it.
            Focus();
        }
        #endregion


        public TextBoxEx()
        {
            SetStyle(ControlStyles.DoubleBuffer, true);
        }
        
       /// <summary>
        /// 刷新先前数据
        /// </summary>
        public void RefreshPreviousText()
        {
            this.m_previousText = Text; 
        }

        #region - No.7 input prompt -

        public void RefreshNote()
        {
            // With no prompt text there is nothing to place, and lblNote may not exist yet.
            if (string.IsNullOrEmpty(m_inputPrompt))
            {
                return;
            }

            bool isAdded = false;
            
            #region set pronpt label -
            // The label joins the parent only once, when the box has a parent and the label has
            // none.
            if (Parent != null && lblNote.Parent == null )
            {
                lblNote.AutoSize = true;
                lblNote.Padding = new System.Windows.Forms.Padding(0);
                Parent.Controls.Add(lblNote);
                lblNote.Click += new EventHandler(lblNote_click);
                isAdded = true;
            }
            #endregion

            lblNote.TextAlign = ContentAlignment.MiddleCenter;
            // Read-only or disabled boxes get a darker gray prompt than the Silver used for
            // editable ones.
            if (ReadOnly || !Enabled)
            {
                lblNote.ForeColor = Color.Gray;
            }
            else
            {
                lblNote.ForeColor = Color.Silver;
            }
            lblNote.Text = InputPrompt;
            lblNote.Location = GetNoteLocation();
            lblNote.Visible = GetNoteVisible();
            // Keeps the label above this box in the parent's z-order so it is not hidden behind
            // it.
            lblNote.BringToFront();
            if (isAdded)
            {
                // After the first attach the whole parent is repainted so the new label appears at
                // once.
                Parent.Refresh();
            }
        }


        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            RefreshNote();

            if (!this.DesignMode)
            {
                // Outside design mode a second RefreshNote is queued through UIAssistor.AsyncCall
                // with the argument 100, after creation has finished.
                UIAssistor.AsyncCall(this, "RefreshNote", null, 100);
            }
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            
            

            RefreshNote();
        }
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            RefreshNote();
        }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            RefreshNote();
        }

        protected override void OnTextAlignChanged(EventArgs e)
        {
            base.OnTextAlignChanged(e);
            RefreshNote();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (CustomMouseEnter != null) CustomMouseEnter(this, e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (CustomMouseLeave != null) CustomMouseLeave(this, e);
        }
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Records the text on focus entry, before CustomEnter runs, so that handler can read
            // it.
            EnterText = Text;
            if (CustomEnter != null) CustomEnter(this, e);
            RefreshNote();
        }
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            
            #region Deal With IME
            // Part of the IME handling: an empty box is repainted when focus leaves it.
            if (string.IsNullOrEmpty(Text)) Refresh();
            #endregion

            if (CustomLeave != null) CustomLeave(this, e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            RefreshNote();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (CustomClick != null) CustomClick(this, e);

            #region Deal With IME
            if (string.IsNullOrEmpty(Text)) Refresh();
            #endregion
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);

            #region Deal With IME
            Refresh();
            #endregion
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The custom handler runs before base.OnKeyDown raises the KeyDown event, so it sees
            // the key first.
            if (CustomKeyDown != null)
            {
                CustomKeyDown(this,e);
            }
            
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            
            #region Deal With IME

            if (string.IsNullOrEmpty(Text)) Refresh();
            #endregion

            if (CustomKeyUp != null) CustomKeyUp(this, e);

            RefreshNote();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            
            RefreshNote();
            if (CustomTextChanged != null) CustomTextChanged(this, e);
        }
        #region - internal method -
        /// <summary>
        /// 获取提示信息标签的位置
        /// </summary>
        /// <returns></returns>
        private Point GetNoteLocation()
        {
            Size noteSize = lblNote.Size;
            int offsetX = 0;
            // The X offset follows the text alignment. Example: Width 200 with a label 60 wide and
            // Center gives (200-60)/2-1 = 69.
            switch (TextAlign)
            {
                case HorizontalAlignment.Left:
                    offsetX = DefaultPadding.Left+2;
                    break;
                case HorizontalAlignment.Center:
                    offsetX = (Width - noteSize.Width) / 2-1;
                    break;
                case HorizontalAlignment.Right:
                    offsetX = Width - noteSize.Width -DefaultPadding.Right-4;
                    break;
            }

            // Centres the label vertically. Example: Height 24 with a label 12 high and
            // PromptOffsetY 0 gives 6.
            int offsetY = (Height - noteSize.Height) / 2 + PromptOffsetY;

            // Returned in the parent's coordinates, because the label is a sibling of this box and
            // not a child.
            return new Point(Left + offsetX, Top + offsetY);
        }
        /// <summary>
        /// 获取提示标签是否可见
        /// </summary>
        /// <returns></returns>
        private bool GetNoteVisible()
        {
            // The prompt shows only when it is enabled and has text, the box is empty and enabled,
            // and either the box is unfocused or IsShowInputPromptWhenFocused is true.
            bool b1 = IsShowInputPrompt && !string.IsNullOrEmpty(m_inputPrompt);
            bool b2 = string.IsNullOrEmpty(this.Text) && Enabled;
            bool b3 = Focused && IsShowInputPromptWhenFocused || !Focused;

            return b1 && b2 && b3 && string.IsNullOrEmpty(Text);
        }
        #endregion
        #endregion
        #endregion

    }
}
