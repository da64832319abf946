/*
 * Checks how the main form browses: the template combo, the tree under the root 子系统分组列表, and
 * gridFunction, which lists the children of the node opened. Grid.Open takes a path of names from
 * the root and returns the node it reaches. At each level the tests compare the grid's Name column
 * with that node's child texts. One test changes data through a second main form and checks what
 * the first form shows before and after toolRefresh.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class BrowseTests
    {
        public BrowseTests() { Ui.Reset(); }

        [Fact]
        public void OpenListsTemplatesTopClassesAndHidesGuids()
        {
            var main = Ui.OpenMain();
            Ui.Run(() =>
            {
                // The last combo entry, 新增..., follows the two templates.
                Assert.Equal(new[] { "默认模板", "采购模板", "新增..." }, Grid.Templates(main));
                TreeNode root = Grid.Tree(main).Nodes[0];
                Assert.Equal("子系统分组列表", root.Text);
                Assert.Equal(new[] { "采购管理", "销售管理", "系统管理", "常用功能" }, Grid.Children(root));
                // At the root the grid lists the same four top classes as the tree.
                Assert.Equal(Grid.Children(root), Grid.Names(main));
                var cols = Ui.Field<Romens.Common.Win.Controls.BrowerGrid>(main, "gridFunction").DataGrid.Cols;
                // Guid and MenuGuid columns are expected to be hidden, while Code stays visible.
                Assert.False(cols["Guid"].Visible);
                Assert.False(cols["MenuGuid"].Visible);
                Assert.True(cols["Code"].Visible);
            });
        }

        [Fact]
        public void BrowseListsEachLevelInGridAndTree()
        {
            var main = Ui.OpenMain();
            Ui.Run(() =>
            {
                // Opening goes down one level per name: top class, then subsystem, then function.
                TreeNode topClass = Grid.Open(main, "采购管理");
                Assert.Equal(new[] { "采购订单", "采购入库", "采购退货", "采购分析" }, Grid.Names(main));
                Assert.Equal(Grid.Names(main), Grid.Children(topClass));
                TreeNode subSystem = Grid.Open(main, "采购管理", "采购订单");
                Assert.Equal(new[] { "订单录入", "订单查询", "订单审批" }, Grid.Names(main));
                Assert.Equal(Grid.Names(main), Grid.Children(subSystem));
                Grid.Open(main, "采购管理", "采购订单", "订单录入");
                Assert.Equal(new[] { "新增订单", "订单打印", "订单导出" }, Grid.Names(main));
                // ExePath is read in grid order; two items share Purchase.exe.
                Assert.Equal(new[] { "Purchase.exe", "Purchase.exe", "Export.exe" }, Grid.Column(main, "gridFunction", "ExePath"));
            });
        }

        [Fact]
        public void SwitchingTemplateRebuildsTree()
        {
            var main = Ui.OpenMain();
            Ui.Run(() =>
            {
                // Choosing 采购模板 rebuilds the tree with three top classes, and 采购管理 shows three
                // subsystems instead of four.
                Ui.Field<ComboBox>(main, "cmbTemplate").SelectedIndex = 1;
                Assert.Equal(new[] { "采购管理", "销售管理", "系统管理" }, Grid.Children(Grid.Tree(main).Nodes[0]));
                Grid.Open(main, "采购管理");
                Assert.Equal(new[] { "采购订单", "采购入库", "采购退货" }, Grid.Names(main));
            });
        }

        [Fact]
        public void RefreshReloadsTreeAndExitCloses()
        {
            var main = Ui.OpenMain();
            Ui.Run(() => Grid.Open(main, "采购管理"));
            var other = Ui.OpenMain();
            Ui.Run(() =>
            {
                Grid.Open(other, "采购管理");
                Grid.Select(other, "gridFunction", "Name", "采购分析");
                // A second form deletes 采购分析, and the Ui.Yes answers the prompt the test expects.
                Ui.Click(other, "toolDelete");
            }, Ui.Yes);
            Ui.Run(() =>
            {
                // The first form's tree still holds the deleted node, because nothing has reloaded
                // it yet; Nodes[0].Nodes[0] is 采购管理.
                Assert.Contains("采购分析", Grid.Children(Grid.Tree(main).Nodes[0].Nodes[0]));
                Ui.Click(main, "toolRefresh");
                Assert.Equal(new[] { "采购管理", "销售管理", "系统管理", "常用功能" }, Grid.Children(Grid.Tree(main).Nodes[0]));
                Grid.Open(main, "采购管理");
                // After toolRefresh the deleted entry is gone from the grid too.
                Assert.DoesNotContain("采购分析", Grid.Names(main));
                Ui.Click(main, "toolExit");
                Assert.True(main.IsDisposed);
            });
        }

        [Fact]
        public void OneSubsystemShowsOnlyItsTopClassAndTwoSubSystems()
        {
            // With the argument "0016" the combo loses 新增..., the tree shows one top class with
            // two subsystems, and toolRecovery is hidden.
            var main = Ui.OpenMain("0016");
            Ui.Run(() =>
            {
                Assert.Equal(new[] { "默认模板", "采购模板" }, Grid.Templates(main));
                Assert.Equal(new[] { "采购管理" }, Grid.Children(Grid.Tree(main).Nodes[0]));
                TreeNode topClass = Grid.Open(main, "采购管理");
                Assert.Equal(new[] { "采购订单", "采购入库" }, Grid.Children(topClass));
                Assert.False(Ui.Field<ToolStripButton>(main, "toolRecovery").Visible);
            });
        }
    }
}
