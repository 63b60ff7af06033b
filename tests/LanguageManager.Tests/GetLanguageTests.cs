/*
 * xUnit tests of LanguageManager.GetLanguage and of GridViewSetCaption's database-driven overload,
 * run against the rows the shared LanguageDatabase fixture writes. IClassFixture makes xUnit build
 * that fixture once, before this class's first test, so the database file exists before the
 * library is called. The expected values fix per-module caching, case-insensitive module IDs, and
 * the fallbacks to the item ID or to a default.
 */
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Torvoza.Eip.Tests
{
    public class GetLanguageTests : IClassFixture<LanguageDatabase>
    {
        private readonly LanguageDatabase database;

        public GetLanguageTests(LanguageDatabase database)
        {
            this.database = database;
        }

        [Fact]
        public void ModuleRowsAreReadOnceAndKept()
        {
            // The first read of frmcache happens before the insert below, and the second read
            // still returns one row. The test therefore expects a module's rows to be kept from
            // its first read.
            DataTable rows = LanguageManager.GetLanguage("frmcache");
            database.Insert("frmcache", "CustName", "Customer");

            Assert.Single(LanguageManager.GetLanguage("frmcache").Rows);
            Assert.Equal("OrderNo", rows.Rows[0]["ID"]);
            Assert.Equal("Order No.", rows.Rows[0]["A"]);
        }

        [Fact]
        public void ItemTextOrItsID()
        {
            // The two-argument overload falls back to the ID when the row is missing or the module
            // ID is blank, as " " shows.
            Assert.Equal("Order No.", LanguageManager.GetLanguage("frmorder", "OrderNo"));
            Assert.Equal("Missing", LanguageManager.GetLanguage("frmorder", "Missing"));
            Assert.Equal("OrderNo", LanguageManager.GetLanguage(" ", "OrderNo"));
        }

        [Fact]
        public void ItemTextOrDefault()
        {
            Assert.Equal("Customer", LanguageManager.GetLanguage("frmorder", "CustName", "default"));
            Assert.Equal("default", LanguageManager.GetLanguage("frmorder", "Missing", "default"));
        }

        [Fact]
        public void ColumnCaptionsFromTheDatabase()
        {
            GridView view = new GridView();
            view.Columns.Add(new GridColumn { FieldName = "OrderNo" });
            view.Columns.Add(new GridColumn { FieldName = "Other" });

            // Captions come from frmorder's rows. Other has no row, so its caption is expected to
            // become its own field name.
            LanguageManager.GridViewSetCaption(view, "frmorder");

            Assert.Equal("Order No.", view.Columns["OrderNo"].Caption);
            Assert.Equal("Other", view.Columns["Other"].Caption);
        }

        [Fact]
        public void MixedCaseModuleIDFindsTheModule()
        {
            // FrmOrder is expected to find the rows stored under frmorder.
            Assert.Equal("Order No.", LanguageManager.GetLanguage("FrmOrder", "OrderNo"));
        }

        [Fact]
        public void UnknownModuleIsEmptyAndLookupsFallBack()
        {
            Assert.Empty(LanguageManager.GetLanguage("frmnone").Rows);
            Assert.Equal("OrderNo", LanguageManager.GetLanguage("frmnone", "OrderNo"));
            Assert.Equal("default", LanguageManager.GetLanguage("frmnone", "OrderNo", "default"));
        }

        [Fact]
        public void NullOrEchoedTextGivesTheDefault()
        {
            // Memo's A value is NULL. The two-argument overload gives "", while the three-argument
            // one gives the default.
            Assert.Equal("", LanguageManager.GetLanguage("frmorder", "Memo"));
            Assert.Equal("default", LanguageManager.GetLanguage("frmorder", "Memo", "default"));
            // Qty's text "QTY" differs from its ID only in case, and this is treated like missing
            // text.
            Assert.Equal("default", LanguageManager.GetLanguage("frmorder", "Qty", "default"));
        }

        [Fact]
        public void EmptyModuleIDOrIDGivesTheDefault()
        {
            Assert.Equal("default", LanguageManager.GetLanguage("", "OrderNo", "default"));
            Assert.Equal("default", LanguageManager.GetLanguage("frmorder", "", "default"));
        }
    }
}
