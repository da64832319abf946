using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Romens.Common.Win.Controls;

namespace Tests
{
    /// <summary>Reads and selects what a form shows, as a user sees and clicks it.</summary>
    public static class Grid
    {
        public static List<string> Column(object owner, string gridName, string column)
        {
            C1FlexGrid grid = Ui.Field<BrowerGrid>(owner, gridName).DataGrid;
            return Enumerable.Range(1, grid.Rows.Count - 1).Select(i => grid.Rows[i][column].ToString()).ToList();
        }

        public static List<string> Names(object owner)
        {
            return Column(owner, "gridFunction", "Name");
        }

        /// <summary>Selects the rows whose column holds one of the values, as a click (and ctrl-clicks) would.</summary>
        public static void Select(object owner, string gridName, string column, params string[] values)
        {
            C1FlexGrid grid = Ui.Field<BrowerGrid>(owner, gridName).DataGrid;
            grid.ClearSelection();
            for (int i = 1; i < grid.Rows.Count; i++)
                if (values.Contains(grid.Rows[i][column].ToString()))
                    grid.Rows[i].Selected = true;
        }

        /// <summary>The column of the row that the Name column names.</summary>
        public static string Cell(object owner, string name, string column)
        {
            return Column(owner, "gridFunction", column)[Names(owner).IndexOf(name)];
        }

        /// <summary>The OrderIndex of each entry along the path, each read in the grid of its parent node.</summary>
        public static string[] Orders(object main, params string[] path)
        {
            return path.Select((name, i) => { Open(main, path.Take(i).ToArray()); return Cell(main, name, "OrderIndex"); }).ToArray();
        }

        public static TreeView Tree(object main)
        {
            return Ui.Field<TreeView>(main, "treeFunction");
        }

        public static List<string> Children(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
        }

        /// <summary>Selects the tree node along the path of texts under the root.</summary>
        public static TreeNode Open(object main, params string[] path)
        {
            TreeNode node = Tree(main).Nodes[0];
            Tree(main).SelectedNode = node;
            foreach (string text in path)
            {
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == text);
                Tree(main).SelectedNode = node;
            }
            return node;
        }

        /// <summary>The template names the form's combo lists.</summary>
        public static string[] Templates(object owner)
        {
            return Ui.Field<ComboBox>(owner, "cmbTemplate").Items.Cast<System.Data.DataRowView>().Select(r => r["Name"].ToString()).ToArray();
        }

        public static void DoubleClick(object owner, string gridName = "gridFunction")
        {
            Raise(Ui.Field<BrowerGrid>(owner, gridName).DataGrid, "OnDoubleClick", EventArgs.Empty);
        }

        /// <summary>Presses Enter in the text box of a framework text control.</summary>
        public static void Enter(RmText text)
        {
            Raise(text.Controls[0], "OnKeyDown", new KeyEventArgs(Keys.Return));
        }

        public static void Raise(object control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        public static string Text(Form dialog, string field)
        {
            return Ui.Field<Control>(dialog, field).Text;
        }

        public static void Set(Form dialog, string field, string text)
        {
            Ui.Field<Control>(dialog, field).Text = text;
        }

        /// <summary>Types the text into the text box inside a framework number control, as the keyboard does.</summary>
        public static void Type(Form dialog, string field, string text)
        {
            Ui.Field<RmInteger>(dialog, field).Controls[0].Controls.OfType<TextBox>().First().Text = text;
        }
    }
}
