/*
 * Checks the by-name access that Entity gives over four kinds of data: plain objects, DataRows,
 * DataRowViews and Hashtables. It covers text conversion on write, defaults for missing members,
 * dotted paths and private members of a base class. It also covers turning any source into a list,
 * sorting on several keys, joining texts, and linking child objects to parents by key. Small
 * nested classes take the place of bound data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Xunit;

namespace Enterprise.Tests.Common
{
    // The rules the controls rest on when they read and write bound data by member name.
    public class EntityTests
    {
        /// <summary>
        /// The nested object for dotted paths, and the child type in the parent-child join test.
        /// </summary>
        public class Owner
        {
            public string Code { get; set; }
        }

        public class Item
        {
            public int Qty { get; set; }
            public bool Checked { get; set; }
            public Owner Owner { get; set; }
            public List<Item> Children { get; set; }
            public int Left { get; set; }
            public int Top { get; set; }
            public string Name { get; set; }
        }

        // Like a control whose base class keeps a private property that a caller sets by name.
        public class Hidden
        {
            /// <summary>
            /// A reflection lookup on HiddenChild, even for non-public members, does not return a
            /// private property declared on its base class; the test shows that Entity still
            /// reaches it.
            /// </summary>
            private string Secret { get; set; }
            public string Read() { return Secret; }
        }

        public class HiddenChild : Hidden
        {
        }

        /// <summary>
        /// The table's columns are typed long and bool, while the test writes the text "7" and
        /// reads it as int, so values are converted both when written and when read. "row" gives
        /// the DataRow itself and "view" gives the same row as a DataRowView.
        /// </summary>
        static object NewData(string kind)
        {
            switch (kind)
            {
                case "object":
                    return new Item();
                case "dictionary":
                    return new Hashtable();
                default:
                    var table = new DataTable();
                    table.Columns.Add("Qty", typeof(long));
                    table.Columns.Add("Checked", typeof(bool));
                    table.Rows.Add(0L, false);
                    return kind == "row" ? (object)table.Rows[0] : table.DefaultView[0];
            }
        }

        [Theory]
        [InlineData("object")]
        [InlineData("row")]
        [InlineData("view")]
        [InlineData("dictionary")]
        public void ReadsAndWritesByNameOnEveryKindOfData(string kind)
        {
            var data = NewData(kind);
            // The text "7" goes into an int property, a long column or a Hashtable entry, and each
            // of them reads back as the int 7 and as the text "7".
            Entity.SetProperty(data, "Qty", "7");
            Entity.SetProperty(data, "Checked", true);

            Assert.Equal(7, Entity.GetValue<int>(data, "Qty"));
            // The extension form of GetValue, from Microsoft.Common.Extensoin, must agree with
            // Entity.GetValue.
            Assert.Equal("7", data.GetValue<string>("Qty"));
            Assert.True(Entity.GetValue<bool>(data, "Checked"));
            // A member the data lacks reads as empty text or the default, and a write to it is dropped.
            Assert.Equal("", Entity.GetValue<string>(data, "Missing"));
            Assert.Null(Entity.GetProperty(data, "Missing"));
            // The overload with a default returns that default, here -1, when the member is
            // missing.
            Assert.Equal(-1, Entity.GetProperty<int>(data, "Missing", -1));
        }

        [Fact]
        public void FollowsDottedPathsAndNonPublicMembers()
        {
            var item = new Item { Owner = new Owner { Code = "A1" } };
            // Each segment of the dotted path is looked up on the value that the previous segment
            // returned.
            Assert.Equal("A1", Entity.GetComplexProperty(item, "Owner.Code"));
            item.SetComplexProperty("Owner.Code", "B2");
            Assert.Equal("B2", item.Owner.Code);
            // A path through a null member reads as nothing.
            Assert.Null(Entity.GetComplexProperty(new Item(), "Owner.Code"));

            var hidden = new HiddenChild();
            // The property is private on the base class and is set through the derived instance.
            Entity.SetProperty(hidden, "Secret", "s");
            Assert.Equal("s", hidden.Read());
            Assert.Equal("s", Entity.GetValue<string>(hidden, "Secret"));
        }

        /// <summary>
        /// Both "1" and "True" must convert to true for a bool member.
        /// </summary>
        [Theory]
        [InlineData("1", true)]
        [InlineData("True", true)]
        public void TurnsTextIntoTheMemberType(string text, bool expected)
        {
            var item = new Item { Qty = 5 };
            Entity.SetProperty(item, "Checked", text);
            Assert.Equal(expected, item.Checked);
            // Text that does not convert leaves the member as it was.
            Entity.SetProperty(item, "Qty", "abc");
            Assert.Equal(5, item.Qty);
        }

        /// <summary>
        /// A null source counts 0, a table counts its rows, and a BindingList counts its items. A
        /// string counts as one item rather than as its three characters. The list conversion and
        /// both count methods must agree on each case.
        /// </summary>
        [Theory]
        [InlineData("null", 0)]
        [InlineData("table", 2)]
        [InlineData("bindinglist", 3)]
        [InlineData("text", 1)]
        public void ConvertsAnySourceToAList(string kind, int count)
        {
            object source = null;
            switch (kind)
            {
                case "table":
                    var table = new DataTable();
                    table.Columns.Add("Name");
                    table.Rows.Add("a");
                    table.Rows.Add("b");
                    source = table;
                    break;
                case "bindinglist":
                    source = new BindingList<Item> { new Item(), new Item(), new Item() };
                    break;
                case "text":
                    source = "abc";
                    break;
            }
            Assert.Equal(count, Entity.ConvertObjectToList<object>(source).Count);
            Assert.Equal(count, Entity.GetListCount(source));
            Assert.Equal(count, source.GetCount());
        }

        [Fact]
        public void AListOfTheTypeIsReturnedItselfSoChangesReachTheSource()
        {
            var source = new List<object> { 1, 2 };
            // Clearing the returned list empties the source, which shows the same List instance
            // comes back, not a copy.
            Entity.ConvertObjectToList<object>(source).Clear();
            Assert.Empty(source);
        }

        [Fact]
        public void SortsByEachNamedPropertyInTurn()
        {
            var list = new List<Item>
            {
                new Item { Name = "c", Left = 10, Top = 5 },
                new Item { Name = "a", Left = 2, Top = 9 },
                new Item { Name = "b", Left = 10, Top = 1 },
            };
            // The items are sorted by Left, and Top breaks ties: a (2,9), then b (10,1), then c
            // (10,5), giving "abc". Descending reverses the order on both keys, giving "cba".
            Assert.Equal("abc", string.Concat(Entity.Sort(list, "Left,Top", false).ConvertAll(i => i.Name)));
            Assert.Equal("cba", string.Concat(Entity.Sort(list, "Left,Top", true).ConvertAll(i => i.Name)));
        }

        [Fact]
        public void JoinsTheMarkedItemsTexts()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Code");
            table.Columns.Add("Mark");
            table.Rows.Add("A", "01", "1");
            table.Rows.Add("B", "02", "0");
            table.Rows.Add("C", "03", "1");
            // Only rows whose Mark is "1" are joined, giving A and C.
            Assert.Equal("A,C", Entity.GetValueString(table, "Name", null, "Mark", "1", false));
            // With a second field, each item's text becomes Name(Code), and the items are joined
            // with commas.
            Assert.Equal("A(01),B(02),C(03)", Entity.GetValueString(table, "Name", "Code"));
        }

        [Fact]
        public void FindsTheLastChildOfAParent()
        {
            var last = new Item();
            var parent = new Item { Children = new List<Item> { new Item(), last } };
            // Returns the last element of the child list named by the member; when that list is
            // null, it returns null.
            Assert.Same(last, Entity.GetLastItem(parent, "Children"));
            Assert.Null(Entity.GetLastItem(new Item(), "Children"));
        }

        [Fact]
        public void JoinsChildrenToTheirParentsByKey()
        {
            var parents = new List<Item> { new Item { Qty = 2 }, new Item { Qty = 3 }, new Item { Qty = 9 } };
            var children = new List<Owner> { new Owner { Code = "3" }, new Owner { Code = "2" } };
            // With no parent, each item's Qty is joined with commas; with a parent and a dotted
            // path, the value at that path is returned.
            Assert.Equal("2,3,9", Entity.GetChildIds(null, null, parents, "Qty"));
            Assert.Equal("5", Entity.GetChildIds(new Item { Owner = new Owner { Code = "5" } }, "Owner.Code", null, null));

            // Each parent's Owner is set to the child whose Code equals the parent's Qty, so the
            // int 2 matches the text "2". Qty 9 has no matching child, so that Owner stays null.
            Entity.JoinPrimaryChild(parents, children, "Owner", "Qty", "Code");
            Assert.Same(children[1], parents[0].Owner);
            Assert.Same(children[0], parents[1].Owner);
            Assert.Null(parents[2].Owner);
        }
    }
}
