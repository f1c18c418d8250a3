/*
 * Composite selector with a Navigator on the left and, on the right, a RichSelectList above a
 * RichSelectCheckedList, separated by two Splitters. Rows selected in the list are pushed into the
 * checked list through the list's AddClick callback. The checked list reports added or removed
 * rows back, so the list can refresh their status. All three child controls share the
 * StructBlockStyle config object, and RefreshFace re-applies it on every size change. Filter
 * queries are forwarded to the Navigator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Composite.Navigate;
using Microsoft.WinControls.Composite.BaseBlock;

namespace Microsoft.WinControls.Composite.RichSelect
{
    public class RichSelect : UserControl
    {
        public Navigator Navigator;
        public RichSelectList List;
        public RichSelectCheckedList CheckedList;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel areaLeft;
        private System.Windows.Forms.Splitter sp1;
        private System.Windows.Forms.Panel areaRight;
        private System.Windows.Forms.Panel areaRight_bottom;
        private System.Windows.Forms.Splitter sp2;
        private System.Windows.Forms.Panel areaRight_top;

        #region 构造函数

        public RichSelect()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            CreateFace();
        }
        /// <summary>
        /// Handed to the checked list inside CreateFace. Delegates are copied by value, so
        /// assigning this field after construction does not reach the checked list.
        /// </summary>
        public EventHandler DataChanged;
        public RichSelect(EventHandler _dataChangedHandler)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Assigned before CreateFace so the checked list is built with this handler; the
            // parameterless constructor leaves it null.
            DataChanged = _dataChangedHandler;
            CreateFace();
        }

        #endregion

        BlockConfigBase m_structBlockStyle = new BlockConfigBase();

        /// <summary>
        /// Content visibility makes the designer serialize this config's own properties rather than
        /// replace the object. RefreshFace assigns this same instance to all three child controls.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BlockConfigBase StructBlockStyle
        {
            get 
            {
                return this.m_structBlockStyle; 
            }
            set 
            {
                this.m_structBlockStyle = value; 
            }
        }

        Color m_navigatorBackColor = Color.WhiteSmoke;

        #region 事件

        /// <summary>
        /// 添加按钮被点击，之后触发
        /// </summary>
        private void list_addClick(object sender, EventArgs e)
        {
            // Whatever the upper grid reports as selected is handed to the checked list in a
            // single AddItems call.
            List<Object> _rowObjects = this.List.Grid.GetSelectedList<Object>(false, true);
            this.CheckedList.AddItems(_rowObjects);
        }

        private void checkedList_afterAdd(object sender, EventArgs e)
        {
            // The checked list passes the affected rows as sender. With any other sender type the
            // as-cast yields null, and that null is what RefreshRowsStatus receives.
            List<Object> _rows = sender as List<Object>;
            // Passes false after an add and true after a remove (see checkedList_afterRemove), so
            // the flag follows the direction the rows moved.
            this.List.RefreshRowsStatus(_rows, false);
        }

        private void checkedList_afterRemove(object sender, EventArgs e)
        {
            List<Object> _rows = sender as List<Object>;
            this.List.RefreshRowsStatus(_rows, true);
        }

        /// <summary>
        /// These filter methods only forward to the Navigator built in CreateFace.
        /// </summary>
        public List<Object> GetFilter()
        {
            return this.Navigator.GetFilter();
        }

        public void ClearFilter()
        {
            this.Navigator.ClearFilter();
        }

        public String GetFilterSummary()
        {
            return this.Navigator.GetFilterSummary();
        }

        #endregion

        #region 外观处理

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Re-splits the right side and re-applies the shared style on every resize.
            RefreshFace();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// Builds the three child controls and docks them into the panels created by
        /// InitializeComponent, so it must run after that method. Each title label is moved up by 2
        /// pixels.
        /// </summary>
        private void CreateFace()
        {
            this.Navigator = new Navigator();
            this.Navigator.Dock = DockStyle.Fill;
            this.areaLeft.Controls.Add(this.Navigator);

            this.List = new RichSelectList();
            this.List.Dock = DockStyle.Fill;
            this.List.lblTitle.OffsetY = -2;
            this.List.AddClick = new EventHandler(list_addClick);
            this.areaRight_top.Controls.Add(this.List);

            this.CheckedList = new RichSelectCheckedList(DataChanged);
            this.CheckedList.Dock = DockStyle.Fill;
            this.CheckedList.lblTitle.OffsetY = -2;
            this.CheckedList.AfterAdd = new EventHandler(checkedList_afterAdd);
            this.CheckedList.AfterRemove = new EventHandler(checkedList_afterRemove);
            this.CheckedList.DataChanged = this.DataChanged;
            this.areaRight_bottom.Controls.Add(this.CheckedList);

            RefreshFace();
        }

        private void RefreshFace()
        {
            // Gives the top area half of the right panel's height. At the designer height of 582
            // that is 291.
            this.areaRight_top.Height = areaRight.Height / 2;
            this.areaRight_bottom.Height = areaRight.Height / 2;

            // InitializeComponent sets this.Size, which fires OnSizeChanged and reaches this
            // method before CreateFace has built the child controls. This guard skips the style
            // pass in that case.
            if (this.Navigator == null) return;
            this.Navigator.Config = this.StructBlockStyle;
            this.Navigator.RefreshFace(false, false);

            this.List.Config = this.StructBlockStyle;
            this.List.RefreshFace(false, true);
            
            this.CheckedList.Config = this.StructBlockStyle;
            this.CheckedList.RefreshFace(false, true);
        }

        #endregion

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
            this.areaLeft = new System.Windows.Forms.Panel();
            this.sp1 = new System.Windows.Forms.Splitter();
            this.areaRight = new System.Windows.Forms.Panel();
            this.areaRight_bottom = new System.Windows.Forms.Panel();
            this.sp2 = new System.Windows.Forms.Splitter();
            this.areaRight_top = new System.Windows.Forms.Panel();
            this.areaRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // areaLeft
            // 
            this.areaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.areaLeft.Location = new System.Drawing.Point(0, 0);
            this.areaLeft.Name = "areaLeft";
            this.areaLeft.Size = new System.Drawing.Size(242, 582);
            this.areaLeft.TabIndex = 0;
            // 
            // sp1
            // 
            this.sp1.Location = new System.Drawing.Point(242, 0);
            this.sp1.Name = "sp1";
            this.sp1.Size = new System.Drawing.Size(3, 582);
            this.sp1.TabIndex = 1;
            this.sp1.TabStop = false;
            // 
            // areaRight
            // 
            this.areaRight.Controls.Add(this.areaRight_bottom);
            this.areaRight.Controls.Add(this.sp2);
            this.areaRight.Controls.Add(this.areaRight_top);
            this.areaRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaRight.Location = new System.Drawing.Point(245, 0);
            this.areaRight.Name = "areaRight";
            this.areaRight.Size = new System.Drawing.Size(598, 582);
            this.areaRight.TabIndex = 2;
            // 
            // areaRight_bottom
            // 
            this.areaRight_bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaRight_bottom.Location = new System.Drawing.Point(0, 261);
            this.areaRight_bottom.Name = "areaRight_bottom";
            this.areaRight_bottom.Size = new System.Drawing.Size(598, 321);
            this.areaRight_bottom.TabIndex = 3;
            // 
            // sp2
            // 
            this.sp2.Dock = System.Windows.Forms.DockStyle.Top;
            this.sp2.Location = new System.Drawing.Point(0, 258);
            this.sp2.Name = "sp2";
            this.sp2.Size = new System.Drawing.Size(598, 3);
            this.sp2.TabIndex = 2;
            this.sp2.TabStop = false;
            // 
            // areaRight_top
            // 
            this.areaRight_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.areaRight_top.Location = new System.Drawing.Point(0, 0);
            this.areaRight_top.Name = "areaRight_top";
            this.areaRight_top.Size = new System.Drawing.Size(598, 258);
            this.areaRight_top.TabIndex = 0;
            // 
            // RichSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.areaRight);
            this.Controls.Add(this.sp1);
            this.Controls.Add(this.areaLeft);
            this.Name = "RichSelect";
            this.Size = new System.Drawing.Size(843, 582);
            this.areaRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
