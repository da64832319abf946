/*
 * Covers adding and editing nodes at all four tree levels through the dialogs that toolNew and a
 * grid double-click open, and checks that results survive toolRefresh and a new main form. Add
 * returns a dialog handler that may inspect the dialog, fills code, name and order, and confirms.
 * Chained Ui.Run calls each start from wherever the previous step left the tree. Codes follow the
 * parent: 77 typed for a top class is stored as U77, and its children are proposed U7701 and then
 * U770101.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Romens.Common.Win.Controls;
using Xunit;

namespace Tests
{
    public class EditTests
    {
        public EditTests() { Ui.Reset(); }

        /// <summary>
        /// check runs before any field is filled, so it sees the dialog's proposed values; a null
        /// code keeps the proposed txtNo.
        /// </summary>
        private static Action<Form> Add(string code, string name, string order, Action<Form> check = null)
        {
            return dialog =>
            {
                if (check != null)
                    check(dialog);
                if (code != null)
                    Grid.Set(dialog, "txtNo", code);
                Grid.Set(dialog, "txtName", name);
                Grid.Type(dialog, "txtOrderIndex", order);
                Ui.Click(dialog, "btnConfirm");
            };
        }

        [Fact]
        public void AddAtEachLevelKeepsEntriesAfterRefreshAndRestart()
        {
            var main = Ui.OpenMain();
            string subSystemCode = null, functionCode = null;
            Ui.Run(() => { Grid.Open(main); Ui.Click(main, "toolNew"); },
                Add("77", "仓库管理", "5", d => Assert.Equal("U", Grid.Text(d, "txtNo"))));
            // Each add is expected to leave the new node open, so the next toolNew adds one level
            // lower.
            Ui.Run(() => Ui.Click(main, "toolNew"), Add(null, "入库管理", "6", d => subSystemCode = Grid.Text(d, "txtNo")));
            Ui.Run(() => Ui.Click(main, "toolNew"), Add(null, "入库登记", "7", d => functionCode = Grid.Text(d, "txtNo")));
            // The fourth level opens frmTreeNodeFourthAdd, and the typed 77010101 is stored as
            // U77010101.
            Ui.Run(() => Ui.Click(main, "toolNew"), Add("77010101", "入库单据", "8", d => Assert.IsType<ERP.Win.TemplateDefination.frmTreeNodeFourthAdd>(d)));
            Assert.Equal("U7701", subSystemCode);
            Assert.Equal("U770101", functionCode);
            Ui.Run(() =>
            {
                // After the chain the grid shows only the new fourth-level item.
                Assert.Equal(new[] { "入库单据" }, Grid.Names(main));
                Assert.Equal(new[] { "U77010101" }, Grid.Column(main, "gridFunction", "Code"));
                Grid.Open(main);
                Ui.Click(main, "toolRefresh");
                Assert.Contains("仓库管理", Grid.Children(Grid.Tree(main).Nodes[0]));
                Assert.Contains("U77", Grid.Column(main, "gridFunction", "Code"));
            });
            var restarted = Ui.OpenMain();
            Ui.Run(() =>
            {
                // Grid.Orders reads the order index along the path; the values are 5 to 8 as
                // typed.
                Assert.Equal(new[] { "5", "6", "7", "8" }, Grid.Orders(restarted, "仓库管理", "入库管理", "入库登记", "入库单据"));
                Assert.Equal(new[] { "入库单据" }, Grid.Names(restarted));
            });
        }

        [Fact]
        public void EnterInNameFillsHelpCodeInBothDialogs()
        {
            var main = Ui.OpenMain();
            Action<Form> helpCode = dialog =>
            {
                Grid.Set(dialog, "txtName", "采购订单");
                Grid.Enter(Ui.Field<RmText>(dialog, "txtName"));
                // The test expects CGDD, which matches the pinyin initials of 采购订单, in both the
                // top-level dialog and the fourth-level one.
                Assert.Equal("CGDD", Grid.Text(dialog, "txtHelpCode"));
                dialog.Close();
            };
            Ui.Run(() => { Grid.Open(main); Ui.Click(main, "toolNew"); }, helpCode);
            Ui.Run(() => { Grid.Open(main, "采购管理", "采购订单", "订单录入"); Ui.Click(main, "toolNew"); }, helpCode);
        }

        [Fact]
        public void EmptyCodeEmptyNameAndTakenCodeAreRefused()
        {
            var main = Ui.OpenMain();
            bool stayedOpen = false;
            Ui.Run(() => { Grid.Open(main); Ui.Click(main, "toolNew"); }, dialog =>
            {
                // Three attempts in one dialog, each answered by Ui.Ok: no code, no name, and code
                // U04, which is already taken.
                Grid.Set(dialog, "txtNo", "");
                Grid.Set(dialog, "txtName", "仓库管理");
                Ui.Click(dialog, "btnConfirm");
                Grid.Set(dialog, "txtNo", "88");
                Grid.Set(dialog, "txtName", "");
                Ui.Click(dialog, "btnConfirm");
                Grid.Set(dialog, "txtNo", "U04");
                Grid.Set(dialog, "txtName", "仓库管理");
                Ui.Click(dialog, "btnConfirm");
                // The dialog is expected to stay open after each refusal.
                stayedOpen = dialog.Visible;
                dialog.Close();
            }, Ui.Ok, Ui.Ok, Ui.Ok);
            Assert.True(stayedOpen);
            Assert.StartsWith("编号不能为空", Ui.Messages[0]);
            Assert.StartsWith("项目名称不能为空", Ui.Messages[1]);
            Assert.Contains("U04", Ui.Messages[2]);
            // None of the three attempts added a node.
            Ui.Run(() => Assert.DoesNotContain("仓库管理", Grid.Children(Grid.Tree(main).Nodes[0])));
            Ui.Run(() => { Grid.Open(main, "采购管理", "采购订单", "订单录入"); Ui.Click(main, "toolNew"); }, dialog =>
            {
                // A code of only spaces counts as empty at the fourth level; the message is at
                // index 3 because Messages keeps growing through the whole test.
                Grid.Set(dialog, "txtNo", "   ");
                Grid.Set(dialog, "txtName", "入库单据");
                Ui.Click(dialog, "btnConfirm");
                stayedOpen = dialog.Visible;
                dialog.Close();
            }, Ui.Ok);
            Assert.True(stayedOpen);
            Assert.StartsWith("编号不能为空", Ui.Messages[3]);
        }

        [Fact]
        public void EditLevelsOneToThreeRenamesNodesAndKeepsThem()
        {
            var main = Ui.OpenMain();
            Action<Form> rename = dialog =>
            {
                // In edit mode the code cannot be changed; the handler adds 一 to the name and
                // changes the order from 0 to 6.
                Assert.False(Ui.Field<RmText>(dialog, "txtNo").Enabled);
                Grid.Set(dialog, "txtName", Grid.Text(dialog, "txtName") + "一");
                Assert.Equal("0", Grid.Text(dialog, "txtOrderIndex"));
                Grid.Type(dialog, "txtOrderIndex", "6");
                Ui.Click(dialog, "btnConfirm");
            };
            // No handler is passed, so a double-click with no row selected is expected to open no
            // dialog.
            Ui.Run(() => { Grid.Open(main); Grid.DoubleClick(main); });
            Ui.Run(() => { Grid.Open(main); Grid.Select(main, "gridFunction", "Name", "采购管理"); Grid.DoubleClick(main); }, rename);
            Ui.Run(() => Assert.Equal("采购管理一", Grid.Tree(main).Nodes[0].Nodes[0].Text));
            // The path now uses the renamed name, since the tree holds the new text.
            Ui.Run(() => { Grid.Open(main, "采购管理一"); Grid.Select(main, "gridFunction", "Name", "采购订单"); Grid.DoubleClick(main); }, rename);
            Ui.Run(() => { Grid.Open(main, "采购管理一", "采购订单一"); Grid.Select(main, "gridFunction", "Name", "订单录入"); Grid.DoubleClick(main); }, rename);
            Ui.Run(() => Assert.Equal("订单录入一", Grid.Tree(main).SelectedNode.Nodes[0].Text));
            var restarted = Ui.OpenMain();
            Ui.Run(() =>
            {
                // All three renamed nodes keep order 6 in a new main form.
                Assert.Equal(new[] { "6", "6", "6" }, Grid.Orders(restarted, "采购管理一", "采购订单一", "订单录入一"));
            });
        }

        [Fact]
        public void EditLevelFourChoosesProgramAndReportAndKeepsReport()
        {
            var main = Ui.OpenMain();
            Action<Form> edit = dialog =>
            {
                Assert.Equal("采购订单报表", Grid.Text(dialog, "txtReport"));
                Assert.Equal("Purchase.exe", Grid.Text(dialog, "txtProgramPath"));
                // This opens the file dialog that fileDialog cancels, so the path is then typed
                // directly.
                Ui.Click(dialog, "btnSelectExe");
                Grid.Set(dialog, "txtProgramPath", "Order.exe");
                // This opens lookup, which picks 销售日报表 by double-click.
                Ui.Click(dialog, "btnSelectReport");
                Assert.Equal("销售日报表", Grid.Text(dialog, "txtReport"));
                Assert.Equal("0", Grid.Text(dialog, "txtOrderIndex"));
                Grid.Type(dialog, "txtOrderIndex", "9");
                Ui.Click(dialog, "btnConfirm");
            };
            // The file picker is expected to be a form type nested in CommonDialog; Cancel leaves
            // the path as it was.
            Action<Form> fileDialog = dialog => { Assert.Equal(typeof(CommonDialog), dialog.GetType().DeclaringType); dialog.DialogResult = DialogResult.Cancel; };
            Action<Form> lookup = dialog =>
            {
                DataGridView grid = Ui.Field<DataGridView>(dialog, "grid");
                // Only the report number and name columns are visible.
                Assert.Equal(new[] { "报表编号", "报表名称" }, grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name));
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["报表名称"].Value.ToString() == "销售日报表").Cells["报表名称"];
                Grid.Raise(grid, "OnDoubleClick", EventArgs.Empty);
            };
            // No handler is passed, so a double-click with nothing selected at the fourth level is
            // expected to open no dialog.
            Ui.Run(() => { Grid.Open(main, "采购管理", "采购订单", "订单录入"); Grid.DoubleClick(main); });
            Ui.Run(() => { Grid.Open(main, "采购管理", "采购订单", "订单录入"); Grid.Select(main, "gridFunction", "Name", "新增订单"); Grid.DoubleClick(main); },
                edit, fileDialog, lookup);
            // The row stays selected, so double-clicking again reopens 新增订单 with the new report.
            Ui.Run(() => Grid.DoubleClick(main), dialog =>
            {
                Assert.Equal("销售日报表", Grid.Text(dialog, "txtReport"));
                Ui.Click(dialog, "btnConfirm");
            });
            var restarted = Ui.OpenMain();
            Ui.Run(() =>
            {
                Grid.Open(restarted, "采购管理", "采购订单", "订单录入");
                // The grid stores R003 in ReportGuid, while the dialog shows the report name.
                Assert.Equal("R003", Grid.Cell(restarted, "新增订单", "ReportGuid"));
                Assert.Equal("Order.exe", Grid.Cell(restarted, "新增订单", "ExePath"));
                Assert.Equal("9", Grid.Cell(restarted, "新增订单", "OrderIndex"));
            });
        }
    }
}
