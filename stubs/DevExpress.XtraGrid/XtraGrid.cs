// Stand-in for DevExpress XtraGrid: it holds the grid types' data and paints nothing.
// Only the members that LanguageManager and its callers use are here.
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class GridColumnCollection : List<GridColumn>
    {
        /// <summary>
        /// The column with this field name, or null.
        /// </summary>
        public GridColumn this[string fieldName] => Find(column => column.FieldName == fieldName);
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();

        // Nothing is painted, so there is no repaint to hold back.
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class AdvBandedGridView : DevExpress.XtraGrid.Views.Grid.GridView
    {
        public GridBandCollection Bands { get; } = new GridBandCollection();
    }

    public class GridBand
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public GridBandCollection Children { get; } = new GridBandCollection();
    }

    public class GridBandCollection : List<GridBand>
    {
        /// <summary>
        /// The band with this name at this level, or null.
        /// </summary>
        public GridBand this[string name] => Find(band => band.Name == name);
    }
}
