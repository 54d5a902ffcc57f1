// Stand-in for DevExpress.XtraGrid (DevExpress WinForms), written for this plug-in; see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// This stub has only three conditions, while DevExpress's FormatConditionEnum also has
    /// comparisons such as Between, Greater and Less, and Expression; OnCellFormatting checks only
    /// Equal and NotEqual.
    /// </summary>
    public enum FormatConditionEnum { None, Equal, NotEqual }

    /// <summary>A grid on a read-only, full-row-select DataGridView bound to DataSource (a DataTable, an IList or a BindingSource,
    /// whose Current follows the focused row); columns, row colours and focus come from its MainView.</summary>
    public class GridControl : DataGridView, ISupportInitialize
    {
        BaseView mainView;
        public GridControl()
        {
            ReadOnly = true; AllowUserToAddRows = false; AllowUserToDeleteRows = false; AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect; MultiSelect = false; RowHeadersVisible = false;
            AutoGenerateColumns = false; AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            BackgroundColor = SystemColors.Window; EmbeddedNavigator = new EmbeddedNavigatorInfo();
            ViewCollection = new List<BaseView>();
        }
        public EmbeddedNavigatorInfo EmbeddedNavigator { get; private set; }
        public List<BaseView> ViewCollection { get; private set; }
        public BaseView MainView { get { return mainView; } set { mainView = value; if (value != null) value.SetGrid(this); SyncView(); } }
        GridView View { get { return mainView as GridView; } }

        /// <summary>Rebuilds the shown columns and row styles from the view (the designer sets them in any order).</summary>
        internal void SyncView()
        {
            GridView v = View;
            if (v == null) return;
            Columns.Clear();
            foreach (GridColumn c in v.Columns.Where(c => c.Visible || c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex))
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.Name = c.Name; col.DataPropertyName = c.FieldName; col.ReadOnly = true;
                col.HeaderText = string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption;
                if (c.OptionsColumn.AllowSort == DefaultBoolean.False) col.SortMode = DataGridViewColumnSortMode.NotSortable;
                if (c.AppearanceCell.Options.UseTextOptions)
                    col.DefaultCellStyle.Alignment = c.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter
                        : c.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
                Columns.Add(col);
            }
            AppearanceObject even = v.Appearance.EvenRow;
            AlternatingRowsDefaultCellStyle.BackColor = v.OptionsView.EnableAppearanceEvenRow && even.Options.UseBackColor ? even.BackColor : Color.Empty;
        }

        /// <summary>The value of a field (shown or not) of the object behind a row.</summary>
        internal static object FieldValue(object item, string field)
        {
            if (item == null || string.IsNullOrEmpty(field)) return null;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(item).Find(field, true);
            return pd == null ? null : pd.GetValue(item);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            GridView v = View;
            if (v == null || e.RowIndex < 0 || e.RowIndex >= Rows.Count) return;
            v.RaiseRowCellStyle();
            object item = Rows[e.RowIndex].DataBoundItem;
            foreach (StyleFormatCondition fc in v.FormatConditions)
            {
                if (fc.Column == null || (!fc.ApplyToRow && Columns[e.ColumnIndex].DataPropertyName != fc.Column.FieldName)) continue;
                object val = FieldValue(item, fc.Column.FieldName);
                bool eq = string.Equals(Convert.ToString(val), Convert.ToString(fc.Value1));
                if (fc.Condition == FormatConditionEnum.Equal ? !eq : fc.Condition != FormatConditionEnum.NotEqual || eq) continue;
                if (fc.Appearance.Options.UseForeColor) e.CellStyle.ForeColor = fc.Appearance.ForeColor;
                if (fc.Appearance.Options.UseBackColor) e.CellStyle.BackColor = fc.Appearance.BackColor;
            }
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (View != null) View.CheckFocusedRow();
        }

        public void BeginInit() { }
        public void EndInit() { SyncView(); }
    }

    public class EmbeddedNavigatorInfo { public string Name { get; set; } }

    /// <summary>Colours rows (or one column) whose value of Column compares to Value1.</summary>
    public class StyleFormatCondition
    {
        public StyleFormatCondition() { Appearance = new AppearanceObject(); }
        public AppearanceObject Appearance { get; private set; }
        public bool ApplyToRow { get; set; }
        public GridColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public object Value1 { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public GridColumn()
        {
            VisibleIndex = -1; AppearanceCell = new AppearanceObject();
            OptionsColumn = new GridColumnOptions(); OptionsFilter = new ViewOptions();
        }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Visible and VisibleIndex are independent in this stub, unlike DevExpress, where setting
        /// one updates the other; SyncView shows a column when either says so, and puts columns
        /// whose index is -1 last.
        /// </summary>
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public GridColumnOptions OptionsColumn { get; private set; }
        public ViewOptions OptionsFilter { get; private set; }
    }

    public class GridColumnOptions
    {
        public bool AllowEdit { get; set; }
        public bool AllowMove { get; set; }
        public DefaultBoolean AllowSort { get; set; }
    }

    public class GridColumnCollection : List<GridColumn> { }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    /// <summary>Yes/no settings of a view, tree list or column; only Editable (always off here) and EnableAppearanceEvenRow are honoured.</summary>
    public class ViewOptions
    {
        public bool Editable, AllowColumnMoving, AllowFilter, AllowColumnMRUFilterList, AllowFilterEditor, AllowMRUFilterList,
            EnableColumnMenu, EnableFooterMenu, EnableGroupPanelMenu, EnableAppearanceFocusedCell, EnableAppearanceEvenRow,
            ShowGroupPanel, ShowColumns, ShowIndicator, AllowAutoFilter, AllowEdit, AllowMove, AllowSort, ReadOnly, AllowMoveToCustomizationForm;
    }

    /// <summary>A view of a GridControl: the rows are the grid's DataGridView rows, a row handle is the shown row index.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        int lastFocused = -1;
        bool quiet;
        internal GridControl Grid;
        public string Name { get; set; }
        public GridControl GridControl { get { return Grid; } set { SetGrid(value); } }
        internal void SetGrid(GridControl g) { if (Grid == g) return; Grid = g; if (g != null && g.MainView == null) g.MainView = this; }
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        /// <summary>The shown row that has the focus, or -1.</summary>
        public int FocusedRowHandle
        {
            // With no current row this stub gives -1, unlike DevExpress, whose handle for no row
            // is GridControl.InvalidRowHandle (int.MinValue).
            get { return Grid == null || Grid.CurrentRow == null ? -1 : Grid.CurrentRow.Index; }
            set
            {
                if (Grid == null || value < 0 || value >= Grid.Rows.Count) return;
                DataGridViewColumn first = Grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
                if (first != null) Grid.CurrentCell = Grid.Rows[value].Cells[first.Index];
                CheckFocusedRow();
            }
        }
        public int RowCount { get { return Grid == null ? 0 : Grid.Rows.Count; } }

        /// <summary>The index in the bound list (or DataTable) of the object shown in a row.</summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            if (Grid == null || rowHandle < 0 || rowHandle >= Grid.Rows.Count) return -1;
            object item = Grid.Rows[rowHandle].DataBoundItem;
            DataRowView drv = item as DataRowView;
            if (drv != null) return drv.Row.Table.Rows.IndexOf(drv.Row);
            IList list = ListBindingHelper.GetList(Grid.DataSource) as IList;
            return list == null ? rowHandle : list.IndexOf(item);
        }

        /// <summary>Shows the current values of the bound objects again.</summary>
        public void RefreshData()
        {
            if (Grid == null) return;
            CurrencyManager cm = Grid.BindingContext == null || Grid.DataSource == null ? null : Grid.BindingContext[Grid.DataSource] as CurrencyManager;
            int row = FocusedRowHandle;
            quiet = true;
            try { if (cm != null) cm.Refresh(); FocusedRowHandle = row; }
            finally { quiet = false; lastFocused = FocusedRowHandle; }
            Grid.Invalidate();
        }

        internal void CheckFocusedRow()
        {
            int now = FocusedRowHandle;
            if (now == lastFocused || quiet) return;
            int prev = lastFocused;
            lastFocused = now;
            if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, now));
        }

        public void BeginInit() { }
        public void EndInit() { if (Grid != null) Grid.SyncView(); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    /// <summary>
    /// These arguments carry no data in this stub, unlike DevExpress, whose RowCellStyleEventArgs
    /// give RowHandle, Column, CellValue and Appearance. A handler therefore cannot restyle a cell
    /// through it, though the event is still raised once for each formatted cell.
    /// </summary>
    public class RowCellStyleEventArgs : EventArgs { }

    public class GridViewAppearances
    {
        public GridViewAppearances() { EvenRow = new AppearanceObject(); }
        public AppearanceObject EvenRow { get; private set; }
    }

    public class GridView : BaseView
    {
        public GridView()
        {
            Columns = new GridColumnCollection(); FormatConditions = new List<StyleFormatCondition>(); Appearance = new GridViewAppearances();
            OptionsBehavior = new ViewOptions(); OptionsCustomization = new ViewOptions(); OptionsFilter = new ViewOptions();
            OptionsMenu = new ViewOptions(); OptionsSelection = new ViewOptions(); OptionsView = new ViewOptions();
        }
        public GridColumnCollection Columns { get; private set; }
        public List<StyleFormatCondition> FormatConditions { get; private set; }
        public GridViewAppearances Appearance { get; private set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public ViewOptions OptionsBehavior { get; private set; }
        public ViewOptions OptionsCustomization { get; private set; }
        public ViewOptions OptionsFilter { get; private set; }
        public ViewOptions OptionsMenu { get; private set; }
        public ViewOptions OptionsSelection { get; private set; }
        public ViewOptions OptionsView { get; private set; }
        public event RowCellStyleEventHandler RowCellStyle;
        internal void RaiseRowCellStyle() { if (RowCellStyle != null) RowCellStyle(this, new RowCellStyleEventArgs()); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>Placeholder: the namespace is only imported.</summary>
    public class GridViewInfo { }
}
