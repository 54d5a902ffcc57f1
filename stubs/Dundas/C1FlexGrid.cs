// Stand-in for ComponentOne FlexGrid for WinForms (C1.Win.C1FlexGrid), written for this plug-in; see README.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum TextAlignEnum { LeftCenter, CenterCenter }

    /// <summary>Kept for the designer; the styles string is not interpreted (it may be null).</summary>
    public class CellStyleCollection
    {
        public CellStyleCollection(string styles) { }
    }

    /// <summary>A grid column. Index 0 (the fixed column) is the row header of the underlying DataGridView.</summary>
    public class Column
    {
        private readonly C1FlexGrid grid;
        private readonly DataGridViewColumn col;
        internal Column(C1FlexGrid grid, DataGridViewColumn col) { this.grid = grid; this.col = col; }

        private static DataGridViewContentAlignment Align(TextAlignEnum a)
        {
            return a == TextAlignEnum.CenterCenter ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
        }

        public string Name { get { return col == null ? "" : col.Name; } }
        public bool AllowEditing { set { if (col != null) col.ReadOnly = !value; } }
        public TextAlignEnum TextAlign { set { if (col != null) col.DefaultCellStyle.Alignment = Align(value); } }
        public TextAlignEnum TextAlignFixed { set { if (col != null) col.HeaderCell.Style.Alignment = Align(value); } }
        public string Caption { set { if (col != null) col.HeaderText = value; } }
        public string Format { set { if (col != null) col.DefaultCellStyle.Format = value; } }
        public bool Visible { get { return col == null ? grid.RowHeadersVisible : col.Visible; } }
        public int Width
        {
            get { return col == null ? grid.RowHeadersWidth : col.Width; }
            set { if (col == null) grid.RowHeadersWidth = Math.Max(4, value); else col.Width = value; }
        }
    }

    public class ColumnCollection
    {
        private readonly C1FlexGrid grid;
        internal ColumnCollection(C1FlexGrid grid) { this.grid = grid; }
        public int Fixed { get { return 1; } set { } }
        public int Count { get { return grid.Columns.Count + 1; } }
        public Column this[int index] { get { return new Column(grid, index == 0 ? null : grid.Columns[index - 1]); } }
        public Column this[string name]
        {
            get
            {
                if (!Contains(name)) throw new ArgumentException("No column named '" + name + "'.");
                return new Column(grid, grid.Columns[name]);
            }
        }
        public bool Contains(string name) { return grid.Columns.Contains(name); }
    }

    public class RowCollection
    {
        private readonly C1FlexGrid grid;
        internal RowCollection(C1FlexGrid grid) { this.grid = grid; }
        public int Fixed { get { return 1; } set { } }
        /// <summary>Fixed header row plus the data rows, in DataView order.</summary>
        public int Count { get { return Fixed + (grid.View == null ? 0 : grid.View.Count); } }
        /// <summary>Row height; kept at least one text line high, since Mono's grid paints no text in a shorter cell.</summary>
        public int DefaultSize { get { return grid.RowTemplate.Height; } set { grid.RowTemplate.Height = Math.Max(value, grid.Font.Height + 4); } }
    }

    /// <summary>Grid bound to a DataView: one fixed header row, one fixed column, a column per DataColumn; cell writes go to the DataTable.</summary>
    public class C1FlexGrid : DataGridView, ISupportInitialize
    {
        public C1FlexGrid()
        {
            Cols = new ColumnCollection(this);
            Rows = new RowCollection(this);
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AutoGenerateColumns = false;
        }

        internal DataView View { get; private set; }
        public ColumnCollection Cols { get; private set; }
        public new RowCollection Rows { get; private set; }
        public CellStyleCollection Styles { get; set; }
        public string ColumnInfo { get; set; }
        public bool AllowEditing { get { return !ReadOnly; } set { ReadOnly = !value; } }
        public void BeginInit() { }
        public void EndInit() { }

        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                View = value as DataView ?? (value is DataTable ? ((DataTable)value).DefaultView : null);
                base.DataSource = null;
                Columns.Clear();
                if (View != null)
                    foreach (DataColumn dc in View.Table.Columns)
                    {
                        DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
                        c.Name = c.DataPropertyName = c.HeaderText = dc.ColumnName;
                        Columns.Add(c);
                    }
                base.DataSource = View;
            }
        }

        /// <summary>Cell of data row <paramref name="row"/> (counting the fixed row); a set writes through to the DataTable.</summary>
        public object this[int row, string colName]
        {
            get { return View[row - Rows.Fixed][colName]; }
            set { View[row - Rows.Fixed].Row[colName] = value ?? DBNull.Value; }
        }

        public void AutoSizeCols() { AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); }
    }
}
