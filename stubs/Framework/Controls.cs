// Stand-ins for the framework's data-entry controls, grid wrapper and look-up dialog.
// Only the members the editor calls or its designer code sets.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Romens.Common.PublicString;
using Romens.RCP.NET;

namespace Romens.Common.Win.Controls
{
    public enum emRefreshType { None, QuoteValue }

    public enum emTextBoxType { String, SelectGrid }

    /// <summary>A caption on the left and an editor filling the rest.</summary>
    public class RmControl : UserControl
    {
        private readonly Label caption = new Label();
        protected readonly Control editor;

        protected RmControl(Control editor)
        {
            this.editor = editor;
            caption.TextAlign = ContentAlignment.MiddleLeft;
            caption.Dock = DockStyle.Left;
            editor.Dock = DockStyle.Fill;
            editor.KeyDown += delegate (object sender, KeyEventArgs e) { OnKeyDown(e); };
            Controls.Add(editor);
            Controls.Add(caption);
        }

        public string Caption { get { return caption.Text; } set { caption.Text = value; } }
        public int CaptionWidth { get { return caption.Width; } set { caption.Width = value; } }
        public bool TextBoxEnabled { get { return editor.Enabled; } set { editor.Enabled = value; } }
        public string AimField { get; set; }
        public object CtrlObject { get; set; }
        public string DefaultValue { get; set; }
        public string FacadeURL { get; set; }
        public string FieldName { get; set; }
        public bool IsMust { get; set; }
        public emLinkType LinkType { get; set; }
        public string NetInfo { get; set; }
        public string Relation { get; set; }
        public DateTime SysDate { get; set; }
    }

    public class RmText : RmControl
    {
        public RmText() : base(new TextBox()) { }

        private TextBox Box { get { return (TextBox)editor; } }

        public override string Text { get { return Box.Text; } set { Box.Text = value; } }
        public string Value { get { return Box.Text; } set { Box.Text = value; } }
        public int MaxLength { get { return Box.MaxLength; } set { Box.MaxLength = value; } }
        public bool Multiline { get { return Box.Multiline; } set { Box.Multiline = value; } }
        public string GUID { get; set; }
        public string Code { get; set; }
        public string DataSelectType { get; set; }
        public emTextBoxType Type { get; set; }
        public emRefreshType RefreshType { get; set; }
        public string AttachInfo { get; set; }
        public string AttachWhere { get; set; }
        public bool AutoTab { get; set; }
        public string HideCols { get; set; }
        public bool IsSpaceAllSelect { get; set; }
        public string OriGuid { get; set; }
        public string OriValue { get; set; }
        public string QuoteColumns { get; set; }
        public string QuoteValues { get; set; }
        public string SelectCode { get; set; }
        public string SelectGuid { get; set; }
        public string SelectName { get; set; }
        public string SelectOther { get; set; }
        public string SelectValueOther { get; set; }

        /// <summary>Restores GUID, Code and the shown name of the look-up entry with this guid.</summary>
        public void RefreshText(string guid)
        {
            GUID = guid;
            Code = string.Empty;
            Value = string.Empty;
            if (guid.Length == 0)
                return;
            DataSet ds = new NetAccesser(FacadeURL, LinkType).DoPostBack("DataSelect", OperatorInfo.UserGuid, DataSelectType, guid) as DataSet;
            if (ds.Tables[0].Rows.Count == 0)
                return;
            Code = ds.Tables[0].Rows[0]["Code"].ToString();
            Value = ds.Tables[0].Rows[0]["Name"].ToString();
        }
    }

    public class RmBoolean : RmControl
    {
        public RmBoolean() : base(new CheckBox()) { }

        public bool Value { get { return ((CheckBox)editor).Checked; } set { ((CheckBox)editor).Checked = value; } }
    }

    public class RmInteger : RmControl
    {
        public RmInteger() : base(new NumericUpDown()) { }

        private NumericUpDown Box { get { return (NumericUpDown)editor; } }

        public override string Text { get { return Box.Text; } set { Box.Value = Convert.ToDecimal(value); } }
        public int Value { get { return (int)Box.Value; } set { Box.Value = value; } }
        public int MaxValue { get { return (int)Box.Maximum; } set { Box.Maximum = value; } }
        public int MinValue { get { return (int)Box.Minimum; } set { Box.Minimum = value; } }
    }

    /// <summary>A read-only grid over one DataTable of a DataSet.</summary>
    public class BrowerGrid : UserControl
    {
        private readonly C1FlexGrid grid = new C1FlexGrid();

        public BrowerGrid()
        {
            grid.Dock = DockStyle.Fill;
            Controls.Add(grid);
        }

        public C1FlexGrid DataGrid { get { return grid; } }
        public object CtrlObject { get; set; }
        public string FacadeURL { get; set; }
        public string KeyField { get; set; }
        public emLinkType LinkType { get; set; }
        public string NetInfo { get; set; }
        public string RemoteDataType { get; set; }
        public string RemoteUserGuid { get; set; }
        public DateTime SysDate { get; set; }
        public string TipCaption { get; set; }

        public void BoundToDataSet(DataSet ds, string tableName)
        {
            grid.DataSource = ds.Tables[tableName];
        }

        public void ClearAll()
        {
            grid.DataSource = null;
            grid.Columns.Clear();
        }

        public List<Row> SelectedRows()
        {
            List<Row> rows = new List<Row>();
            foreach (Row row in grid.Rows)
                if (row.Selected)
                    rows.Add(row);
            return rows;
        }

        /// <summary>The text of a column in the first selected row, or "" when no row is selected or the grid lacks the column.</summary>
        public string GetCellText(string column)
        {
            List<Row> rows = SelectedRows();
            if (rows.Count == 0 || !((DataTable)grid.DataSource).Columns.Contains(column))
                return string.Empty;
            return rows[0][column].ToString();
        }
    }

    public class LookupColumn
    {
        public string Name;
        public object Value;
    }

    /// <summary>The chosen row's columns; a name not among them gives null.</summary>
    public class LookupColumns : List<LookupColumn>
    {
        public LookupColumn this[string name] { get { return Find(c => c.Name == name); } }
    }

    /// <summary>Lists SelectTableInfo; OK or a double-click puts the chosen row into Cols.</summary>
    public class frmLookup : Form
    {
        private readonly DataGridView grid = new DataGridView();

        public emLinkType LinkType { get; set; }
        public DataTable SelectTableInfo { get; set; }
        public string HiddenCols { get; set; }
        public LookupColumns Cols { get; private set; }

        public frmLookup()
        {
            Cols = new LookupColumns();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.DoubleClick += delegate { Choose(); };
            Button ok = new Button();
            ok.Text = "确定";
            ok.Dock = DockStyle.Bottom;
            ok.Click += delegate { Choose(); };
            Controls.Add(grid);
            Controls.Add(ok);
            Size = new Size(480, 320);
            Load += delegate
            {
                grid.DataSource = SelectTableInfo;
                foreach (string col in (HiddenCols ?? "").Split(','))
                    if (grid.Columns.Contains(col))
                        grid.Columns[col].Visible = false;
            };
        }

        private void Choose()
        {
            if (grid.CurrentRow == null)
                return;
            DataRowView row = (DataRowView)grid.CurrentRow.DataBoundItem;
            foreach (DataColumn col in SelectTableInfo.Columns)
                Cols.Add(new LookupColumn { Name = col.ColumnName, Value = row[col.ColumnName] });
            DialogResult = DialogResult.OK;
        }
    }
}
