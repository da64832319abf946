// Stand-in for the commercial C1.Win.C1FlexGrid grid, built on DataGridView.
// Only the members the editor calls. As in the real control, Rows[0] is the fixed
// header row, so data rows start at 1.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public class C1FlexGrid : DataGridView
    {
        public C1FlexGrid()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = true;
        }

        public new RowCollection Rows { get { return new RowCollection(this); } }

        public DataGridViewColumnCollection Cols { get { return Columns; } }

        internal DataGridViewRowCollection GridRows { get { return base.Rows; } }
    }

    public class RowCollection : IEnumerable
    {
        private readonly C1FlexGrid grid;
        internal RowCollection(C1FlexGrid grid) { this.grid = grid; }

        public int Count { get { return grid.GridRows.Count + 1; } }

        public Row this[int index] { get { return new Row(grid, index); } }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }
    }

    public class Row
    {
        private readonly C1FlexGrid grid;
        private readonly int index;
        internal Row(C1FlexGrid grid, int index) { this.grid = grid; this.index = index; }

        /// <summary>The header row answers with the column caption, a data row with its bound value.</summary>
        public object this[string column]
        {
            get
            {
                if (index == 0)
                    return grid.Columns[column].HeaderText;
                return ((DataRowView)grid.GridRows[index - 1].DataBoundItem)[column];
            }
        }

        public bool Selected
        {
            get { return index > 0 && grid.GridRows[index - 1].Selected; }
            set { if (index > 0) grid.GridRows[index - 1].Selected = value; }
        }
    }
}
