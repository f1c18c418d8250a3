/*
 * Builds a three-pane picker: a navigator fills the left panel, a list fills the top-right panel
 * and a checked list fills the bottom-right panel. The three children are created in OnLoad, not
 * in the constructor, so Navigator, List and CheckedList stay null until the control loads.
 * RefreshFace runs on every resize, and on every paint in design mode. It splits the right side
 * into two halves and pushes the shared BlockStyle into each child. The list's add action moves
 * the grid's checked rows into the checked list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WinControls.Composite.BaseBlock;

namespace Microsoft.WinControls.Composite.RichSelect
{
    public partial class RichSelect : UserControl
    {
        public RichSelect()
        {
            InitializeComponent();
        }

        #region Properties
        /// <summary>
        /// 内容块样式配置
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BlockConfigBase BlockStyle
        {
            get { return m_blockStyle; }
            set { m_blockStyle = value; }
        }
        private BlockConfigBase m_blockStyle = new BlockConfigBase();
        #endregion

        /// <summary>
        /// Runs only after CreateFace wires it to the list. It reads the checked rows from the
        /// list's grid, passes them to DisableRows with false, then hands the same items to
        /// CheckedList.
        /// </summary>
        void list_addClick(object sender, EventArgs e)
        {
            DataGridViewEx grid = List.Grid;
            List<object> items = grid.GetCheckedList<object>();
            grid.DisableRows(items, false);
            CheckedList.AddItems(items);
        }

        public void ShowList(object _dataSource)
        { 
        }

        public void ShowCheckedList(object _dataSource)
        { 
        }
        /// <summary>
        /// Public fields assigned only by CreateFace, so they are null before OnLoad.
        /// </summary>
        public RichSlectNavigator Navigator;
        public RichSelectList List;
        public RichSelectCheckedList CheckedList;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            CreateFace();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            RefreshFace();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (this.DesignMode)
            {
                RefreshFace();
            }
        }

        private void CreateFace()
        {
            // The chained assignment makes the field and the local refer to the same instance.
            RichSlectNavigator navigator = Navigator = new RichSlectNavigator();
            navigator.Dock = DockStyle.Fill;
            this.pnlLeft.Controls.Add(navigator);

            RichSelectList list = List = new RichSelectList();
            list.Dock = DockStyle.Fill;
            list.AddClick = this.list_addClick;
            this.pnlRight_top.Controls.Add(List);

            RichSelectCheckedList col = CheckedList = new RichSelectCheckedList();
            col.Dock = DockStyle.Fill;
            this.pnlRight_bottom.Controls.Add(col);

            RefreshFace();
        }

        private void RefreshFace()
        {
            // Both halves are half the right panel's height, e.g. 582 gives 291 each.
            this.pnlRight_top.Height = pnlRight.Height / 2;
            this.pnlRight_bottom.Height = pnlRight.Height / 2;

            // OnResize can call this before OnLoad has created the children. Only Navigator is
            // checked because CreateFace creates all three together.
            if(Navigator == null)
            {
                return;
            }
            // All three children get the same BlockStyle instance, not copies, so one change to it
            // reaches every pane on the next refresh.
            Navigator.BlockStyle = BlockStyle;
            Navigator.RefreshFace(false);

            List.BlockStyle = BlockStyle;
            List.RefreshFace(false);

            CheckedList.BlockStyle = BlockStyle;
            CheckedList.RefreshFace(false);
        }
    }
}
