/*
 * Exercises templates in the editor: creating one from the combo's last item, deleting templates
 * and entries, refusing deletion of the default template and of system entries, restoring standard
 * entries, and importing entries. An edit dialog's answer comes first in Ui.Run, and message boxes
 * it raises take the following answers. Several tests open a second editor to show a change was
 * stored, not just shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Romens.Common.Win.Controls;
using Xunit;

namespace Tests
{
    public class TemplateTests
    {
        /// <summary>
        /// Runs before every test so each starts from the sample data with no forms or messages
        /// left.
        /// </summary>
        public TemplateTests() { Ui.Reset(); }

        /// <summary>
        /// Tests call it either after selecting a grid row or with only a tree node opened.
        /// </summary>
        private static void Delete(object main)
        {
            Ui.Click(main, "toolDelete");
        }

        [Fact]
        public void NewTemplateRefusesEmptyAndTakenNamesThenHoldsStandardEntries()
        {
            var main = Ui.OpenMain();
            // Index 2 is the add item, which opens the name dialog; the empty name and a taken one
            // each raise a box answered by the two Ok answers, and the third confirm closes the
            // dialog.
            Ui.Run(() => Ui.Field<ComboBox>(main, "cmbTemplate").SelectedIndex = 2, dialog =>
            {
                Ui.Click(dialog, "btnConfirm");
                Grid.Set(dialog, "txtName", "采购模板");
                Ui.Click(dialog, "btnConfirm");
                Grid.Set(dialog, "txtName", "测试模板");
                Ui.Click(dialog, "btnConfirm");
            }, Ui.Ok, Ui.Ok);
            Assert.StartsWith("模板名称不能为空", Ui.Messages[0]);
            Assert.Contains("已经存在", Ui.Messages[1]);
            Ui.Run(() =>
            {
                Assert.Equal("测试模板", Ui.Field<ComboBox>(main, "cmbTemplate").Text);
                // The new template starts with the standard top-level entries and the standard
                // entries under the order node.
                Assert.Equal(new[] { "采购管理", "销售管理", "系统管理" }, Grid.Children(Grid.Tree(main).Nodes[0]));
                Grid.Open(main, "采购管理", "采购订单");
                Assert.Equal(new[] { "订单录入", "订单查询" }, Grid.Names(main));
            });
        }

        [Fact]
        public void DeleteTemplateRefusesDefaultAndRemovesOther()
        {
            var main = Ui.OpenMain();
            // With the default template shown, this delete is refused.
            Ui.Run(() => { Grid.Open(main); Delete(main); }, Ui.Ok);
            Assert.Contains("默认模版不允许删除", Ui.Messages[0]);
            Ui.Run(() =>
            {
                Ui.Field<ComboBox>(main, "cmbTemplate").SelectedIndex = 1;
                Grid.Open(main);
                Delete(main);
            }, Ui.Yes);
            Ui.Run(() => Assert.Equal(new[] { "默认模板", "新增..." }, Grid.Templates(main)));
            // A fresh editor lists the same two items, so the deletion was stored.
            Assert.Equal(new[] { "默认模板", "新增..." }, Ui.Run(() => Grid.Templates(Ui.OpenMain())));
        }

        [Fact]
        public void DeleteRemovesEntriesAndWhatLiesUnderThemOnEveryLevel()
        {
            var main = Ui.OpenMain();
            // Four deletions at four depths, each confirmed with Yes: a root row, a tree node with
            // no row selected, and rows two and three levels down.
            Ui.Run(() => { Grid.Open(main); Grid.Select(main, "gridFunction", "Name", "常用功能"); Delete(main); }, Ui.Yes);
            Ui.Run(() => { Grid.Open(main, "采购管理", "采购分析"); Delete(main); }, Ui.Yes);
            Ui.Run(() => { Grid.Open(main, "采购管理", "采购订单"); Grid.Select(main, "gridFunction", "Name", "订单审批"); Delete(main); }, Ui.Yes);
            Ui.Run(() => { Grid.Open(main, "采购管理", "采购订单", "订单录入"); Grid.Select(main, "gridFunction", "Name", "订单导出"); Delete(main); }, Ui.Yes);
            Ui.Run(() =>
            {
                Assert.Equal(new[] { "新增订单", "订单打印" }, Grid.Names(main));
                Assert.Equal(new[] { "采购管理", "销售管理", "系统管理" }, Grid.Children(Grid.Tree(main).Nodes[0]));
                Assert.Equal(new[] { "订单录入", "订单查询" }, Grid.Children(Grid.Tree(main).SelectedNode.Parent));
            });
            // Only confirmation prompts may appear; any other message would mean a delete was
            // refused.
            Assert.Empty(Ui.Messages.Where(m => !m.StartsWith("确认要删除")));
            var restarted = Ui.OpenMain();
            Ui.Run(() =>
            {
                Assert.Equal(new[] { "采购订单", "采购入库", "采购退货" }, Grid.Children(Grid.Open(restarted, "采购管理")));
                Grid.Open(restarted, "采购管理", "采购订单", "订单录入");
                Assert.Equal(new[] { "新增订单", "订单打印" }, Grid.Names(restarted));
                Ui.Click(restarted, "btnSelect");
            }, dialog =>
            {
                // The import dialog lists the four deleted entries plus two not deleted directly;
                // both sides are sorted so row order does not matter.
                Assert.Equal(new[] { "常用功能", "采购分析", "供应商分析", "订单审批", "订单导出", "供应商排名" }.OrderBy(n => n),
                    Grid.Column(dialog, "gridMenu", "Name").OrderBy(n => n));
                dialog.Close();
            });
        }

        [Fact]
        public void DeleteRefusesSystemEntriesInTreeAndGridOnEveryLevel()
        {
            var main = Ui.OpenMain();
            // Opens the path, selects the row when one is given, deletes and answers the refusal
            // with Ok; calls alternate between a row in the parent's grid and the opened node
            // itself, one pair per level.
            Action<string, string[]> refuse = (row, path) => Ui.Run(() =>
            {
                Grid.Open(main, path);
                if (row != null)
                    Grid.Select(main, "gridFunction", "Name", row);
                Delete(main);
            }, Ui.Ok);
            refuse("采购管理", new string[0]);
            refuse(null, new[] { "采购管理" });
            refuse("采购订单", new[] { "采购管理" });
            refuse(null, new[] { "采购管理", "采购订单" });
            refuse("订单录入", new[] { "采购管理", "采购订单" });
            refuse(null, new[] { "采购管理", "采购订单", "订单录入" });
            refuse("新增订单", new[] { "采购管理", "采购订单", "订单录入" });
            Assert.Equal(7, Ui.Messages.Count(m => m.Contains("是系统节点")));
            var restarted = Ui.OpenMain();
            Ui.Run(() =>
            {
                Grid.Open(restarted, "采购管理", "采购订单", "订单录入");
                Assert.Contains("新增订单", Grid.Names(restarted));
            });
        }

        [Fact]
        public void RestoreBringsBackStandardEntries()
        {
            var main = Ui.OpenMain();
            // Renames a top-level entry through the double-click edit dialog, giving restore a
            // change to undo.
            Ui.Run(() => { Grid.Open(main); Grid.Select(main, "gridFunction", "Name", "采购管理"); Grid.DoubleClick(main); }, dialog =>
            {
                Grid.Set(dialog, "txtName", "采购管理一");
                Ui.Click(dialog, "btnConfirm");
            });
            Ui.Run(() => { Grid.Open(main); Ui.Click(main, "toolRecovery"); }, Ui.Yes);
            Ui.Run(() =>
            {
                Assert.Equal(new[] { "采购管理", "销售管理", "系统管理" }, Grid.Children(Grid.Tree(main).Nodes[0]));
                Grid.Open(main, "采购管理", "采购订单");
                Assert.Equal(new[] { "订单录入", "订单查询" }, Grid.Names(main));
            });
        }

        [Fact]
        public void ImportAddsSelectedMissingEntries()
        {
            var main = Ui.OpenMain();
            Ui.Run(() => Ui.Click(main, "btnSelect"), dialog =>
            {
                // The template chosen here is the one the editor shows at index 1 below; the first
                // import click, with nothing selected, raises the only message box.
                Ui.Field<ComboBox>(dialog, "cmbTemplate").SelectedIndex = 1;
                Assert.Contains("常用功能", Grid.Column(dialog, "gridMenu", "Name"));
                Ui.Click(dialog, "btnImport");
                Grid.Select(dialog, "gridMenu", "Name", "常用功能", "订单审批");
                Ui.Click(dialog, "btnImport");
                // Imported entries drop out of the list of what can still be imported.
                Assert.DoesNotContain("常用功能", Grid.Column(dialog, "gridMenu", "Name"));
                dialog.Close();
            }, Ui.Ok);
            Assert.StartsWith("请选择要引入的菜单", Ui.Messages.Single());
            Ui.Run(() =>
            {
                Ui.Field<ComboBox>(main, "cmbTemplate").SelectedIndex = 1;
                Ui.Click(main, "toolRefresh");
                Assert.Contains("常用功能", Grid.Children(Grid.Tree(main).Nodes[0]));
                Grid.Open(main, "采购管理", "采购订单");
                Assert.Contains("订单审批", Grid.Names(main));
            });
        }
    }
}
