/*
 * Checks how Table turns DataRows into typed objects. Mapped columns go to their alias and the
 * remaining columns go to the property with the same name in any case. Empty cells give defaults
 * and JSON text becomes nested objects. CollapseData entries fill a nested property from columns
 * that have their own mapping, or leave it null when a marker column holds a given value. It also
 * checks how null input is handled and how removed columns are skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Common;
using Xunit;

namespace Enterprise.Tests.Common
{
    // Row to data as the print and label stores read their tables.
    public class TableTests
    {
        public class Margin
        {
            public int Left { get; set; }
        }

        public class PaperSetup
        {
            public decimal Width { get; set; }
            public Margin Margin { get; set; }
        }

        /// <summary>
        /// Copies is an int while its column is a long that holds DBNull; Content and
        /// PaperSetupData are filled from JSON and from the collapse mapping.
        /// </summary>
        public class Setup
        {
            public long TenantId { get; set; }
            public string SetupName { get; set; }
            public int Copies { get; set; }
            public Margin Content { get; set; }
            // Like the print setup, the nested object is made with its owner.
            public PaperSetup PaperSetupData { get; set; } = new PaperSetup();
        }

        /// <summary>
        /// One row: Copies is empty, Body and Paper_Margin hold JSON text, and Paper_Width is a
        /// double that must become a decimal.
        /// </summary>
        static DataTable NewTable()
        {
            var table = new DataTable("Print_PrintSetup");
            table.Columns.Add("tenantId", typeof(long));
            table.Columns.Add("Setup_Name", typeof(string));
            table.Columns.Add("Copies", typeof(long));
            table.Columns.Add("Body", typeof(string));
            table.Columns.Add("Paper_Width", typeof(double));
            table.Columns.Add("Paper_Margin", typeof(string));
            table.Rows.Add(7L, "A4", DBNull.Value, "{\"Left\":3}", 210.5, "{\"Left\":12}");
            return table;
        }

        [Fact]
        public void ConvertsARowThroughTheMappingAndTheNestedMappings()
        {
            // The Paper_ columns go into PaperSetupData under their own mapping, and are not
            // matched against Setup's properties.
            var collapse = new List<CollapseData>
            {
                new CollapseData { PropertyName = "PaperSetupData", Mapping = "Paper_Width as Width,\r\n Paper_Margin as Margin", EmptyField = "", EmptyValue = "" }
            };
            // Mapped columns go to their alias, the others to the property of the same name (any case),
            // an empty cell to the default, and JSON text to an object.
            var data = Table.ConvertRowToData<Setup>(NewTable().Rows[0], "TenandId as TenantId,\r\n Setup_Name as SetupName, Body as Content", null, collapse);

            Assert.Equal(7L, data.TenantId);
            Assert.Equal("A4", data.SetupName);
            // The DBNull in Copies becomes the int default 0.
            Assert.Equal(0, data.Copies);
            Assert.Equal(3, data.Content.Left);
            // The double 210.5 is converted to the decimal 210.5.
            Assert.Equal(210.5m, data.PaperSetupData.Width);
            Assert.Equal(12, data.PaperSetupData.Margin.Left);
        }

        [Fact]
        public void ANestedObjectIsEmptyWhenItsEmptyFieldSaysSo()
        {
            var collapse = new List<CollapseData>
            {
                new CollapseData { PropertyName = "PaperSetupData", Mapping = "Paper_Width as Width", EmptyField = "Setup_Name", EmptyValue = "A4" }
            };
            var list = Table.ConvertTableToList<Setup>(NewTable(), "", null, collapse);
            Assert.Single(list);
            // Setup_Name holds "A4", the EmptyValue, so PaperSetupData ends up null even though
            // Setup's initializer creates one.
            Assert.Null(list[0].PaperSetupData);
        }

        [Fact]
        public void NoRowGivesNoData()
        {
            // A null row gives null, and a null table gives an empty list rather than null.
            Assert.Null(Table.ConvertRowToData<Setup>(null, ""));
            Assert.Empty(Table.ConvertTableToList<Setup>(null, ""));
        }

        [Fact]
        public void RemovedColumnsAreSkippedWhenValuesAreSet()
        {
            DataRow row = NewTable().NewRow();
            // RemoveColumns takes a comma-separated list with spaces. Afterwards SetValue on a
            // removed column does nothing and does not throw, and a null value is stored as
            // DBNull.
            Table.RemoveColumns(row.Table, "Copies, Body");
            Table.SetValue(row, "Copies", 3);
            Table.SetValue(row, "Setup_Name", null);
            Assert.False(row.Table.Columns.Contains("Copies"));
            Assert.False(row.Table.Columns.Contains("Body"));
            Assert.Equal(DBNull.Value, row["Setup_Name"]);
        }
    }
}
