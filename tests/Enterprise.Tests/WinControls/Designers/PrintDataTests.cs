/*
 * Exercises the print data layer against the database that the TempDatabase base class provides.
 * Labels, papers, setups and standard papers go through their DAOs, and each call's SQLResult or
 * PaginationResult is checked through ErrMessage, ErrKey and Data. The static TempDatabase.SignIn
 * switches the acting user and tenant between steps, and the creator and paging tests depend on
 * that. A setup refers to a label by LabelId, so a label is saved first wherever a setup needs
 * one. The xUnit collection attribute keeps these tests from running in parallel with other tests
 * in the same collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.CacheDao.Print;
using Xunit;

namespace Enterprise.Tests.WinControls.Designers
{
    // Print papers and setups kept in the library's SQLite file; the standard papers it ships.
    [Collection("WinForms")]
    public class PrintDataTests : TempDatabase
    {
        /// <summary>
        /// Inserts a label and fails the test on any error message. The returned object carries the
        /// LabelId that Insert gave it, which callers then put into a setup.
        /// </summary>
        static LabelData SaveLabel(string name)
        {
            LabelData label = new LabelData { LabelName = name };
            Assert.Null(new LabelDao().Insert(label).ErrMessage);
            return label;
        }

        [Fact]
        public void PapersAndSetupsAreInsertedUpdatedPagedReadAndDeleted()
        {
            PrintPaperDao papers = new PrintPaperDao();
            PrintPaperData a4 = new PrintPaperData { PaperName = "A4", Width = 210, Height = 297 };
            Assert.Null(papers.Insert(a4).ErrMessage);
            Assert.Null(papers.Insert(new PrintPaperData { PaperName = "卷纸", Width = 80, Height = 60 }).ErrMessage);
            // The height changes from 297 to 290 after the insert, so seeing 290 in both the paged
            // summary and SelectById shows that Update wrote the row.
            a4.Height = 290;
            Assert.Null(papers.Update(a4).ErrMessage);
            PaginationResult<List<PrintPaperData>> page = papers.SelectPage(new PrintPaperQuery { TenantId = 1 }, 0, 10, true);
            // A summary is the name followed by width×height in millimetres, and both of the
            // tenant's papers are listed.
            Assert.Equal(new[] { "A4 210mm×290mm", "卷纸 80mm×60mm" }, page.Data.Select(p => p.Summary));
            Assert.Equal(290, papers.SelectById(new PrintPaperQuery { PaperId = a4.PaperId }).Data.Height);
            Assert.Null(papers.Delete(a4).ErrMessage);
            // After Delete, SelectById finds no row and its Data is null.
            Assert.Null(papers.SelectById(new PrintPaperQuery { PaperId = a4.PaperId }).Data);

            LabelData label = SaveLabel("价签");
            PrintSetupDao setups = new PrintSetupDao();
            // Unlike a label or a paper, a setup takes its tenant from the caller.
            PrintSetupData setup = new PrintSetupData { SetupName = "价签A4", TenantId = 1 };
            setup.PaperSetupData.Width = 210;
            setup.PaperSetupData.Height = 297;
            setup.PaperSetupData.Margin.Top = 5;
            // Only the LabelId is stored on the setup, yet reading the setup back fills
            // LabelSetupData.LabelData, so the label's name comes back from the label row.
            setup.LabelSetupData.LabelId = label.LabelId;
            setup.LabelSetupData.RowCount = 7;
            Assert.Null(setups.Insert(setup).ErrMessage);
            // ColCount is set only after the insert, so reading back 3 shows that Update writes
            // the nested label settings too.
            setup.LabelSetupData.ColCount = 3;
            Assert.Null(setups.Update(setup).ErrMessage);
            PrintSetupData read = setups.SelectPage(new PrintSetupQuery { TenantId = 1 }, 0, 10, true).Data.Single();
            // Width, Height and Margin.Top come back as decimals and the counts as ints; object
            // equality needs that, which is why the expected array mixes 210m with 7.
            Assert.Equal(new object[] { 210m, 297m, 5m, 7, 3, "价签" }, new object[] { read.PaperSetupData.Width, read.PaperSetupData.Height,
                read.PaperSetupData.Margin.Top, read.LabelSetupData.RowCount, read.LabelSetupData.ColCount, read.LabelSetupData.LabelData.LabelName });
            Assert.Equal("价签", setups.SelectById(new PrintSetupQuery { SetupId = setup.SetupId }).Data.LabelSetupData.LabelData.LabelName);
            Assert.Null(setups.Delete(setup).ErrMessage);
            // A query with no conditions finds nothing after the delete, so this setup was the
            // only saved one.
            Assert.Empty(setups.Select(new PrintSetupQuery()).Data);

            List<StandardPaperData> standard = new StandardPaperDao().Select(new StandardPaperQuery()).Data;
            // The standard papers are not inserted by the test, and their summary ends with a
            // trailing space, unlike the summary of a saved paper.
            Assert.Equal("A4 210mm×297mm ", standard[0].Summary);
            Assert.Equal(7, standard.Count);
            // Standard paper ids are fixed: id 3 is the A6 paper.
            Assert.Equal("A6", new StandardPaperDao().SelectById(new StandardPaperQuery { PaperId = 3 }).Data.PaperName);
        }

        // After a delete the row count is lower, yet a new row takes no id still in use.
        [Theory]
        [InlineData("label")]
        [InlineData("paper")]
        [InlineData("setup")]
        public void ARowAddedAfterADeleteTakesAFreeId(string kind)
        {
            // Runs one insert of the chosen kind. Labels get a fresh Guid name on each call
            // because a repeated label name is a validation error, while papers and setups can
            // reuse one name without error.
            Func<string> insert = () => kind == "label" ? new LabelDao().Insert(new LabelData { LabelName = Guid.NewGuid().ToString() }).ErrMessage
                : kind == "paper" ? new PrintPaperDao().Insert(new PrintPaperData { PaperName = "P" }).ErrMessage
                : new PrintSetupDao().Insert(new PrintSetupData { SetupName = "S", TenantId = 1 }).ErrMessage;
            // One row of every kind exists before the first insert, so whichever kind is tested
            // has an older row to delete below.
            LabelData label = SaveLabel("价签");
            PrintPaperData paper = new PrintPaperData { PaperName = "A4" };
            PrintSetupData setup = new PrintSetupData { SetupName = "A4", TenantId = 1 };
            Assert.Null(new PrintPaperDao().Insert(paper).ErrMessage);
            Assert.Null(new PrintSetupDao().Insert(setup).ErrMessage);
            Assert.Null(insert());

            // Deletes the older row of the chosen kind, leaving only the row added by the first
            // insert.
            string err = kind == "label" ? new LabelDao().Delete(label).ErrMessage
                : kind == "paper" ? new PrintPaperDao().Delete(paper).ErrMessage
                : new PrintSetupDao().Delete(setup).ErrMessage;
            Assert.Null(err);
            // Worked case: there are two labels, one is deleted and the count is now 1; the next
            // insert must still succeed rather than clash with the remaining row.
            Assert.Null(insert());
        }

        // A name taken by another label of the tenant comes back as a message for the user.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ADuplicateLabelNameIsAValidationMessage(bool byUpdate)
        {
            SaveLabel("价签");
            LabelDao dao = new LabelDao();
            // Without byUpdate the insert itself reuses the saved name. With it, a different name
            // is inserted first and then renamed to the taken one.
            LabelData other = new LabelData { LabelName = byUpdate ? "吊牌" : "价签" };
            SQLResult<LabelData> result = dao.Insert(other);
            if (byUpdate)
            {
                Assert.Null(result.ErrMessage);
                other.LabelName = "价签";
                result = dao.Update(other);
            }
            // Both routes fail the same way, with ErrKey "validate" and a message that quotes the
            // taken name in brackets.
            Assert.Equal("validate", result.ErrKey);
            Assert.Equal("【价签】已经存在！", result.ErrMessage);
        }

        // Made by tom, changed by ann: the row keeps tom as its creator.
        [Theory]
        [InlineData("label")]
        [InlineData("paper")]
        [InlineData("setup")]
        public void AnUpdateKeepsTheCreator(string kind)
        {
            LabelData label = new LabelData { LabelName = "价签" };
            PrintPaperData paper = new PrintPaperData { PaperName = "A4" };
            PrintSetupData setup = new PrintSetupData { SetupName = "A4", TenantId = 1 };
            // The insert runs as the user the fixture starts with, and that user's name is
            // expected as the creator.
            string err = kind == "label" ? new LabelDao().Insert(label).ErrMessage
                : kind == "paper" ? new PrintPaperDao().Insert(paper).ErrMessage
                : new PrintSetupDao().Insert(setup).ErrMessage;
            Assert.Null(err);
            // From here on, calls run as user 8, so the update should change only the updator
            // name.
            TempDatabase.SignIn(8, "ann");
            err = kind == "label" ? new LabelDao().Update(label).ErrMessage
                : kind == "paper" ? new PrintPaperDao().Update(paper).ErrMessage
                : new PrintSetupDao().Update(setup).ErrMessage;
            Assert.Null(err);

            // Each kind is read back by its own id query and reduced to a pair of creator and
            // updator names.
            string[] names = kind == "label" ? Names(new LabelDao().SelectById(new LabelQuery { LabelId = label.LabelId }).Data)
                : kind == "paper" ? Names(new PrintPaperDao().SelectById(new PrintPaperQuery { PaperId = paper.PaperId }).Data)
                : Names(new PrintSetupDao().SelectById(new PrintSetupQuery { SetupId = setup.SetupId }).Data);
            Assert.Equal(new[] { "tom", "ann" }, names);
        }

        /// <summary>
        /// Labels use this overload; papers and setups go through the AppBaseData overload below.
        /// </summary>
        static string[] Names(LabelData data) => new[] { data.CreatorName, data.UpdatorName };

        static string[] Names(Microsoft.WinControls.Designers.Common.AppBaseData data) => new[] { data.CreatorName, data.UpdatorName };

        // Pages hold the tenant's papers in name order; another tenant's paper is not among them.
        [Theory]
        [InlineData(0, 2, "P1,P2", 3)]
        [InlineData(2, 2, "P5", 3)]
        public void PagesThroughTheTenantsPapers(int pageIndex, int pageSize, string names, int pageCount)
        {
            PrintPaperDao dao = new PrintPaperDao();
            foreach (string name in new[] { "P3", "P1", "P5", "P2", "P4" })
                Assert.Null(dao.Insert(new PrintPaperData { PaperName = name }).ErrMessage);
            // The third argument puts the next insert under another tenant, which the count of 5
            // for tenant 1 bears out.
            TempDatabase.SignIn(9, "bob", 2);
            Assert.Null(dao.Insert(new PrintPaperData { PaperName = "P0" }).ErrMessage);

            // Rows come back sorted by name whatever the insert order. With 5 rows and a page size
            // of 2, page 0 holds P1,P2, page 2 (the third page) holds only P5, and PageCount is 3
            // in both cases.
            PaginationResult<List<PrintPaperData>> page = dao.SelectPage(new PrintPaperQuery { TenantId = 1 }, pageIndex, pageSize, true);

            Assert.Null(page.ErrMessage);
            Assert.Equal(names, string.Join(",", page.Data.Select(p => p.PaperName)));
            // RecNum counts all of tenant 1's rows, not just those on the page.
            Assert.Equal(5, page.RecNum);
            Assert.Equal(pageCount, page.PageCount);
        }
    }
}
