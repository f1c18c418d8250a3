/*
 * Builds a DataGridViewEx whose columns are declared through CrossColumns, one of them a cross
 * header holding two columns, then binds a list of Line rows. Edit opens one cell of each editor
 * kind, and each change is committed with EndEdit. The final assertions read the Line objects
 * directly, so they check what the columns wrote back rather than what the cells show.
 * CreateStyleColumns runs after all cross columns are added and before SetBindSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.SelectControl;
using Xunit;

namespace Enterprise.Tests.WinControls.Grids
{
    // The editable columns under a cross header, each edited in its cell as a user would.
    [Collection("WinForms")]
    public class ColumnTests
    {
        [Serializable]
        public class Line
        {
            public string Name { get; set; }
            public string PayId { get; set; }
            public string PayName { get; set; }
            public DateTime Date { get; set; }
            public string TagIds { get; set; }
            public string TagNames { get; set; }
            public string SupplierId { get; set; }
            public string SupplierName { get; set; }
        }

        /// <summary>
        /// Makes the cell current, starts editing with its text selected, and pumps messages so the
        /// editing control exists. The cast throws if the column hosts a different control type.
        /// </summary>
        static T Edit<T>(DataGridViewEx grid, int row, string column) where T : Control
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            Ui.Pump(100);
            return (T)grid.EditingControl;
        }

        [Fact]
        public void Edited_cells_write_their_choice_back_to_the_row()
        {
            var pays = Row.Named("现金", "微信");
            var tags = Row.Named("热", "冷", "辣");
            var grid = new DataGridViewEx { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, ColumnHeadersHeight = 50 };
            var goods = new DataGridViewCrossColumn { HeaderText = "商品" };
            goods.Columns.Add(new DataGridViewTextBoxColumnEx { Name = "Name", DataPropertyName = "Name", HeaderText = "名称" });
            // DisplayMember and ValueMember name the Line properties that get written back; the
            // DataSource members name the source rows' Name and Id.
            goods.Columns.Add(new DatGridViewComboBoxColumnEx { Name = "Pay", HeaderText = "支付", DisplayMember = "PayName", ValueMember = "PayId", DataSource = pays, DataSourceDisplayMember = "Name", DataSourceValueMember = "Id" });
            grid.CrossColumns.Add(goods);
            grid.CrossColumns.Add(new DatGridViewDateTimePickerColumnEx { Name = "Date", DataPropertyName = "Date", HeaderText = "日期" });
            grid.CrossColumns.Add(new DataGridViewCheckBoxListColumnEx { Name = "Tags", HeaderText = "口味", DisplayMember = "TagNames", ValueMember = "TagIds", DataSource = tags, DataSourceDisplayMember = "Name", DataSourceValueMember = "Id", Width = 160 });
            grid.CrossColumns.Add(new DatGridViewWinSelectColumnEx { Name = "Supplier", HeaderText = "供应商", DisplayMember = "SupplierName", ValueMember = "SupplierId" });
            var rich = new DataGridViewRichLabelColumnEx { Name = "Rich", HeaderText = "摘要" };
            rich.Items.Add(new RichLabelItem { DisplayMember = "Name" });
            grid.CrossColumns.Add(rich);
            grid.CreateStyleColumns();
            var lines = new List<Line>
            {
                new Line { Name = "咖啡", PayId = "1", PayName = "现金", Date = new DateTime(2024, 3, 1) },
                new Line { Name = "茶", PayId = "1", PayName = "现金", Date = new DateTime(2024, 3, 2) }
            };
            using (Ui.Show(grid))
            {
                grid.SetBindSource(lines);
                Ui.Pump();
                // The cross column adds no column of its own: the grid holds the six leaf columns
                // in the order they were declared.
                Assert.Equal(new[] { "Name", "Pay", "Date", "Tags", "Supplier", "Rich" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
                // Before any edit, the combo cell shows the row's PayName.
                Assert.Equal("现金", grid.Rows[0].Cells["Pay"].FormattedValue);

                // Index 1 picks the second pay row, whose Id is "2", so both PayName and PayId
                // change.
                Edit<ComboBox>(grid, 0, "Pay").SelectedIndex = 1;
                grid.EndEdit();
                Edit<DateTimePicker>(grid, 1, "Date").Value = new DateTime(2024, 5, 6);
                grid.EndEdit();
                var checks = Edit<CheckBoxListEx>(grid, 0, "Tags");
                // Checking items 0 and 2 joins their names and their ids with commas in list
                // order, giving "热,辣" and "1,3".
                checks.Items[0].Checked = true;
                Ui.Pump(150);
                checks.Items[2].Checked = true;
                grid.EndEdit();
                // The supplier column has no DataSource; SetData hands the cell its display text
                // and its value directly.
                Edit<WinSelect>(grid, 1, "Supplier").SetData("dialog", "甲供应", "S1", null, true);
                grid.EndEdit();
                Ui.Pump();

                Assert.Equal(new[] { "微信", "2" }, new[] { lines[0].PayName, lines[0].PayId });
                Assert.Equal(new DateTime(2024, 5, 6), lines[1].Date);
                Assert.Equal(new[] { "热,辣", "1,3" }, new[] { lines[0].TagNames, lines[0].TagIds });
                Assert.Equal(new[] { "甲供应", "S1" }, new[] { lines[1].SupplierName, lines[1].SupplierId });
                // Editing the cells leaves the row at the template height.
                Assert.Equal(grid.RowTemplate.Height, grid.Rows[0].Height);
            }
        }
    }
}
