/*
 * Each test runs against its own new SQLite file in the temp folder, holding a Print_PrintPaper
 * table whose PaperName is unique. Rows are written through ComEntityBase and ComEntitySQLite
 * inside a transaction that is then committed. They are read back with parameterised selects and
 * turned into Paper objects. Dispose releases pooled connections before it deletes the file. xUnit
 * builds a new instance of the class for each test, so the constructor and Dispose run once per
 * test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using Microsoft.Common;
using Xunit;

namespace Enterprise.Tests.Common
{
    // The stores' select, insert, update, delete and paging on a SQLite file of their own.
    public class ComEntityTests : IDisposable
    {
        /// <summary>
        /// The target type for Table.ConvertRowToData; its property names are the table's column
        /// names.
        /// </summary>
        public class Paper
        {
            public long PaperId { get; set; }
            public string PaperName { get; set; }
            public int Width { get; set; }
            public string CreatorName { get; set; }
        }

        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each test instance gets a file
        /// name of its own.
        /// </summary>
        readonly string m_file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");

        public ComEntityTests()
        {
            using (var conn = Open())
            using (var cmd = conn.CreateCommand())
            {
                // The unique constraint on PaperName is what lets
                // AFailedInsertLeavesNothingAndTellsTheColumn provoke a database error.
                cmd.CommandText = "create table Print_PrintPaper(PaperId integer, PaperName text unique, Width integer, CreatorName text)";
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // Pooled SQLite connections can keep the file open after being disposed, and
            // File.Delete needs them released first.
            SQLiteConnection.ClearAllPools();
            File.Delete(m_file);
        }

        SQLiteConnection Open()
        {
            // Each call opens a new connection that the caller disposes; the transactions below
            // belong to it.
            var conn = new SQLiteConnection("Data Source=" + m_file);
            conn.Open();
            return conn;
        }

        // Inserts the way the stores do: a row shaped from the table, filled, inserted, committed.
        void Insert(params string[] names)
        {
            using (var conn = Open())
            using (var trans = conn.BeginTransaction())
            {
                foreach (var name in names)
                {
                    DataRow row = ComEntityBase.CreateRow("Print_PrintPaper", "", null, trans);
                    // The count is read inside the same transaction, so rows inserted earlier in
                    // this call are counted: Insert("A4", "it's B5") gives PaperId 1 and then 2.
                    Table.SetValue(row, "PaperId", ComEntityBase.GetRecNum("select Count(PaperId) from Print_PrintPaper", trans) + 1);
                    Table.SetValue(row, "PaperName", name);
                    Table.SetValue(row, "Width", 80);
                    Table.SetValue(row, "CreatorName", "tom");
                    ComEntitySQLite.Insert(row, trans);
                }
                // If any insert throws, Commit is never reached and disposing the transaction
                // rolls back every row from this call.
                trans.Commit();
            }
        }

        Paper SelectByName(string name)
        {
            using (var conn = Open())
            {
                var parameters = new List<DbParameter> { new SQLiteParameter("@name", name) };
                // An empty mapping matches columns to properties by name; when no row matches, the
                // result is null, as the delete test checks.
                return Table.ConvertRowToData<Paper>(ComEntityBase.Select("select a.* from Print_PrintPaper a where a.PaperName = @name", parameters, conn).Row, "");
            }
        }

        [Fact]
        public void InsertsSelectsUpdatesAndDeletes()
        {
            // A value with a quote goes in as a parameter, not as SQL text.
            Insert("A4", "it's B5");
            Paper paper = SelectByName("it's B5");
            Assert.Equal(2, paper.PaperId);
            Assert.Equal(80, paper.Width);

            using (var conn = Open())
            using (var trans = conn.BeginTransaction())
            {
                DataRow row = ComEntityBase.CreateRow("Print_PrintPaper", "", null, trans);
                // With CreatorName dropped from the row's table, Update does not write that
                // column, so the stored value stays as it was.
                Table.RemoveColumns(row.Table, "CreatorName");
                Table.SetValue(row, "PaperId", 2);
                Table.SetValue(row, "PaperName", "B5");
                Table.SetValue(row, "Width", 176);
                // Update returns the number of rows changed, and here the condition matches
                // exactly one row.
                Assert.Equal(1, ComEntityBase.Update(row, "paperId=2", trans));
                trans.Commit();
            }
            paper = SelectByName("B5");
            Assert.Equal(176, paper.Width);
            // The removed column was left as it was.
            Assert.Equal("tom", paper.CreatorName);

            using (var conn = Open())
            using (var trans = conn.BeginTransaction())
            {
                Assert.Equal(1, ComEntityBase.Delete("Print_PrintPaper", "paperId=2", trans));
                trans.Commit();
            }
            Assert.Null(SelectByName("B5"));
            Assert.NotNull(SelectByName("A4"));
        }

        [Fact]
        public void AFailedInsertLeavesNothingAndTellsTheColumn()
        {
            Insert("A4");
            // A5 is inserted first and A4 then breaks the unique constraint, so the rollback must
            // also take A5 out. The error text must name the column.
            var ex = Assert.ThrowsAny<DbException>(() => Insert("A5", "A4"));
            Assert.Contains("PaperName", ex.Message);
            Assert.Null(SelectByName("A5"));
        }

        [Fact]
        public void SavesATableInOneGo()
        {
            using (var conn = Open())
            using (var trans = conn.BeginTransaction())
            {
                // GetTableStruct gives an empty table with the table's columns; the new rows set
                // only PaperName and leave the other cells null.
                DataTable table = ComEntityBase.GetTableStruct("Print_PrintPaper", "*", null, trans);
                foreach (var name in new[] { "A3", "A4" })
                {
                    DataRow row = table.NewRow();
                    Table.SetValue(row, "PaperName", name);
                    table.Rows.Add(row);
                }
                ComEntityBase.Delete("Print_PrintPaper", trans);
                // SaveTable returns how many rows it wrote: the two added rows.
                Assert.Equal(2, ComEntityBase.SaveTable(table, trans));
                trans.Commit();
            }
            Assert.NotNull(SelectByName("A3"));
            Assert.NotNull(SelectByName("A4"));
        }

        /// <summary>
        /// The page index is zero-based. With five rows sorted by name and two per page, the pages
        /// are P1,P2, then P3,P4, then P5, so index 2 holds only P5 and there are 3 pages. A page
        /// size of 0 returns all five rows on a single page.
        /// </summary>
        [Theory]
        [InlineData(2, 2, "P5", 3)]
        [InlineData(0, 0, "P1,P2,P3,P4,P5", 1)]
        public void PagesThroughAnOrderedSelect(int pageIndex, int pageSize, string names, int pageCount)
        {
            Insert("P1", "P2", "P3", "P4", "P5");
            using (var conn = Open())
            {
                // Insert gives every row Width 80, so the filter matches all five rows and only
                // the paging narrows them.
                var parameters = new List<DbParameter> { new SQLiteParameter("@width", 80) };
                DataPage page = ComEntitySQLite.SelectPage("select a.* from Print_PrintPaper a where a.Width = @width Order By a.PaperName", parameters, pageIndex, pageSize, true, conn);
                PaginationResult<List<Paper>> result = page.ConvertToPaginationResult<Paper>("");

                Assert.Equal(names, string.Join(",", result.Data.ConvertAll(p => p.PaperName)));
                // RecNum counts every row the select matches, not the rows on the page returned.
                Assert.Equal(5, result.RecNum);
                Assert.Equal(pageCount, result.PageCount);
                Assert.Equal(pageIndex, result.PageIndex);
            }
        }
    }
}
