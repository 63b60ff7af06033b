/*
 * Tests the GridViewSetCaption overloads that take captions from the caller: parallel field and
 * caption arrays, a dictionary with a hide flag, and AdvBandedGridView bands matched by name.
 * NewView starts every column with its field name as its caption. An unchanged caption therefore
 * shows that a column was skipped. None of these tests uses the fixture, so they depend on no
 * database rows.
 */
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Torvoza.Eip.Tests
{
    public class GridViewSetCaptionTests
    {
        /// <summary>
        /// The new() constraint lets one helper build both a plain GridView and an
        /// AdvBandedGridView.
        /// </summary>
        private static T NewView<T>(params string[] fieldNames) where T : GridView, new()
        {
            T view = new T();
            foreach (string fieldName in fieldNames)
                view.Columns.Add(new GridColumn { FieldName = fieldName, Caption = fieldName });
            return view;
        }

        [Fact]
        public void FieldListSetsCaptions()
        {
            GridView view = NewView<GridView>("OrderNo", "CustName");

            // " OrderNo " is expected to reach column OrderNo, so field names must be trimmed
            // before the lookup.
            LanguageManager.GridViewSetCaption(view, "frmorder", new[] { " OrderNo ", "CustName" }, new[] { "Order No.", "Customer" });

            Assert.Equal("Order No.", view.Columns["OrderNo"].Caption);
            Assert.Equal("Customer", view.Columns["CustName"].Caption);
        }

        [Fact]
        public void FieldListSkipsMissingColumnsAndEmptyCaptions()
        {
            GridView view = NewView<GridView>("OrderNo", "CustName");

            // Missing has no column and must cause no error. The "" and null captions must leave
            // the existing captions as they are.
            LanguageManager.GridViewSetCaption(view, "frmorder", new[] { "Missing", "OrderNo", "CustName" }, new[] { "Gone", "", null });

            Assert.Equal("OrderNo", view.Columns["OrderNo"].Caption);
            Assert.Equal("CustName", view.Columns["CustName"].Caption);
        }

        [Fact]
        public void DictionarySetsCaptionsAndHidesUncaptionedColumnsOnlyWithTheFlag()
        {
            Dictionary<string, string> captions = new Dictionary<string, string> { { "OrderNo", "Order No." } };
            GridView hiding = NewView<GridView>("OrderNo", "CustName");
            GridView keeping = NewView<GridView>("OrderNo", "CustName");

            // With true, CustName is hidden because the dictionary has no caption for it, yet it
            // keeps its old caption. With false it stays visible.
            LanguageManager.GridViewSetCaption(hiding, "frmorder", captions, true);
            LanguageManager.GridViewSetCaption(keeping, "frmorder", captions, false);

            Assert.Equal("Order No.", hiding.Columns["OrderNo"].Caption);
            Assert.True(hiding.Columns["OrderNo"].Visible);
            Assert.False(hiding.Columns["CustName"].Visible);
            Assert.Equal("CustName", hiding.Columns["CustName"].Caption);
            Assert.True(keeping.Columns["CustName"].Visible);
        }

        [Fact]
        public void BandedViewSetsColumnAndBandCaptions()
        {
            AdvBandedGridView view = NewView<AdvBandedGridView>("OrderNo");
            view.Bands.Add(new GridBand { Name = "bandOrder" });

            // bandOrder matches no column, so the name is expected to be looked up among the bands
            // next.
            LanguageManager.GridViewSetCaption(view, "frmorder", new[] { "OrderNo", "bandOrder" }, new[] { "Order No.", "Order" });

            Assert.Equal("Order No.", view.Columns["OrderNo"].Caption);
            Assert.Equal("Order", view.Bands["bandOrder"].Caption);
        }

        [Fact]
        public void BandedViewFindsNestedBandsAndPrefersColumns()
        {
            AdvBandedGridView view = NewView<AdvBandedGridView>("OrderNo");
            GridBand order = new GridBand { Name = "OrderNo", Caption = "Order" };
            GridBand customer = new GridBand { Name = "bandCustomer" };
            order.Children.Add(customer);
            // bandOther is added first, so the search has to pass a top-level band that does not
            // match before it reaches the right one.
            view.Bands.Add(new GridBand { Name = "bandOther" });
            view.Bands.Add(order);

            // OrderNo names both a column and a band, and only the column changes, so the band
            // keeps "Order". bandCustomer sits only inside order's Children, so the search must
            // descend into nested bands.
            LanguageManager.GridViewSetCaption(view, "frmorder", new[] { "OrderNo", "bandCustomer" }, new[] { "Order No.", "Customer" });

            Assert.Equal("Order No.", view.Columns["OrderNo"].Caption);
            Assert.Equal("Order", order.Caption);
            Assert.Equal("Customer", customer.Caption);
        }
    }
}
