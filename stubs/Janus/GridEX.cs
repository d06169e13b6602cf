// Stand-in for the Janus WinForms suite (Janus.Windows.GridEX, GridEX.EditControls, Common.Layouts) in this project:
// a DataGridView bound to a DataTable and laid out from the GridEX layout string.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Janus.Windows.Common.Layouts;

namespace Janus.Windows.GridEX
{
    public enum InheritableBoolean { Default, False, True }
    public enum VisualStyle { Standard, Office2003, VS2005 }
    public enum ButtonAppearance { Regular }
    public enum TextAlignment { Near, Center, Far }

    /// <summary>
    /// RowActionEventArgs carries nothing here, so a RowDoubleClick handler has to read the
    /// selection itself; in Janus GridEX the arguments give the row acted on.
    /// </summary>
    public class RowActionEventArgs : EventArgs { }
    public delegate void RowActionEventHandler(object sender, RowActionEventArgs e);

    public class GridEXLayout
    {
        public GridEXLayout() { LayoutReferences = new JanusLayoutReferenceCollection(); }
        public JanusLayoutReferenceCollection LayoutReferences { get; private set; }
        public string LayoutString { get; set; }
    }

    public class GridEXEditorsControlStyle { public ButtonAppearance ButtonAppearance { get; set; } }
    public class GridEXFormatStyle
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
    }

    public class GridEXRow
    {
        internal GridEXRow(object dataRow) { DataRow = dataRow; }
        // The DataRowView of the bound row.
        public object DataRow { get; private set; }
    }

    public class GridEXSelectedItem
    {
        private readonly DataGridViewRow _row;
        internal GridEXSelectedItem(DataGridViewRow row) { _row = row; }
        public GridEXRow GetRow() { return new GridEXRow(_row.DataBoundItem); }
    }

    public class GridEXSelectedItemCollection
    {
        private readonly List<GridEXSelectedItem> _items;
        internal GridEXSelectedItemCollection(IEnumerable<DataGridViewRow> rows) { _items = rows.Select(r => new GridEXSelectedItem(r)).ToList(); }
        public int Count { get { return _items.Count; } }
        public GridEXSelectedItem this[int index] { get { return _items[index]; } }
    }

    public class GridEX : DataGridView, ISupportInitialize
    {
        private object _dataSource;
        private DataView _view;
        private InheritableBoolean _allowEdit;

        public GridEX()
        {
            AutoGenerateColumns = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            ReadOnly = true;
            BackgroundColor = SystemColors.Window;
            EditorsControlStyle = new GridEXEditorsControlStyle();
            FocusCellFormatStyle = new GridEXFormatStyle();
        }

        public GridEXLayout DesignTimeLayout { get; set; }
        public GridEXEditorsControlStyle EditorsControlStyle { get; private set; }
        public GridEXFormatStyle FocusCellFormatStyle { get; private set; }
        /// <summary>
        /// GroupByBoxVisible and VisualStyle are only stored and change nothing on screen here,
        /// whereas in Janus GridEX they show the group-by box and pick the drawing style.
        /// </summary>
        public bool GroupByBoxVisible { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public event RowActionEventHandler RowDoubleClick;

        public InheritableBoolean AllowEdit
        {
            get { return _allowEdit; }
            set { _allowEdit = value; ReadOnly = value != InheritableBoolean.True; }
        }

        public GridEXSelectedItemCollection SelectedItems
        {
            get { return new GridEXSelectedItemCollection(SelectedRows.Cast<DataGridViewRow>()); }
        }

        // Binds a DataTable through a sorted view, with the columns of the layout string.
        public new object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                DataTable table = value as DataTable;
                Columns.Clear();
                _view = table == null ? null : new DataView(table);
                if (_view != null) ApplyLayout(_view);
                base.DataSource = _view;
            }
        }

        private void ApplyLayout(DataView view)
        {
            if (DesignTimeLayout == null || string.IsNullOrEmpty(DesignTimeLayout.LayoutString)) return;
            XElement root = XElement.Parse(DesignTimeLayout.LayoutString).Element("RootTable");
            List<XElement> columns = root.Element("Columns").Elements().ToList();
            foreach (XElement c in columns.OrderBy(c => (int?)c.Element("Position") ?? 0))
            {
                string member = (string)c.Element("DataMember");
                string type = (string)c.Element("ColumnType");
                if (member == null || !view.Table.Columns.Contains(member)) continue;
                DataGridViewColumn column = type == "CheckBox" ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                column.Name = (string)c.Element("Key") ?? member;
                column.DataPropertyName = member;
                column.HeaderText = (string)c.Element("Caption") ?? member;
                column.Visible = (string)c.Element("Visible") != "False";
                column.ReadOnly = (string)c.Element("EditType") == "NoEdit";
                if (c.Element("Width") != null) column.Width = (int)c.Element("Width");
                if (c.Element("FormatString") != null) column.DefaultCellStyle.Format = (string)c.Element("FormatString");
                Columns.Add(column);
            }
            // Grouping is shown plainly: the grouped column comes first and the rows are sorted by it.
            List<string> sort = new List<string>();
            foreach (string keys in new[] { "Groups", "SortKeys" })
            {
                // Only the first entry of Groups and of SortKeys is read, and the view always
                // sorts ascending, so at most two columns order the rows; Janus GridEX groups and
                // sorts by every key, in either direction.
                XElement key = root.Element(keys) == null ? null : root.Element(keys).Elements().FirstOrDefault();
                if (key == null) continue;
                XElement c = columns[(int)key.Element("ColIndex")];
                string member = (string)c.Element("DataMember");
                if (member == null || !view.Table.Columns.Contains(member)) continue;
                sort.Add(member);
                if (keys == "Groups")
                {
                    DataGridViewColumn column = Columns[(string)c.Element("Key") ?? member];
                    column.Visible = true;
                    column.DisplayIndex = 0;
                }
            }
            view.Sort = string.Join(", ", sort);
        }

        // An edit in a cell reaches the DataRow when the grid loses focus (before OK reads RowState).
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (IsCurrentCellInEditMode) EndEdit();
            if (_view != null) BindingContext[_view].EndCurrentEdit();
        }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            if (e.RowIndex < 0) return;
            Rows[e.RowIndex].Selected = true;
            if (RowDoubleClick != null) RowDoubleClick(this, new RowActionEventArgs());
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Janus.Windows.GridEX.EditControls
{
    public class EditBox : TextBox
    {
        public bool AutoScroll { get; set; }
        public Size AutoScrollMargin { get; set; }
        public Size AutoScrollMinSize { get; set; }
        public Point AutoScrollPosition { get; set; }
        public Janus.Windows.GridEX.TextAlignment TextAlignment { get; set; }
    }

    // A whole-number up-down box; values outside Minimum..Maximum are clamped.
    public class IntegerUpDown : NumericUpDown
    {
        public new int Maximum { get { return (int)base.Maximum; } set { base.Maximum = value; } }
        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = Math.Max(base.Minimum, Math.Min(base.Maximum, value)); }
        }
    }
}

namespace Janus.Windows.Common.Layouts
{
    public class JanusLayoutReference
    {
        public JanusLayoutReference(string referencePath, object value) { ReferencePath = referencePath; Value = value; }
        public string ReferencePath { get; private set; }
        public object Value { get; private set; }
    }

    public class JanusLayoutReferenceCollection
    {
        private readonly List<JanusLayoutReference> _list = new List<JanusLayoutReference>();
        public void AddRange(JanusLayoutReference[] references) { _list.AddRange(references); }
    }
}
