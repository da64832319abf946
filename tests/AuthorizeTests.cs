/*
 * Drives the template authorisation dialog and the IP address dialog that the main form opens, and
 * checks which template each operator and operator group holds after authorising, revoking and
 * reopening. xUnit builds a new instance for each test, so Ui.Reset in the constructor runs before
 * every test. Each Ui.Run gets a step that opens a dialog, then handlers in the order the test
 * expects dialogs and prompts to appear, such as Ui.Yes or Ui.Ok. Assertions read the MenuTemplate
 * column row by row, where a row holds a template name or is empty when nothing is assigned.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Romens.Common.Win.Controls;
using Romens.RCP.NET;
using Xunit;

namespace Tests
{
    public class AuthorizeTests
    {
        public AuthorizeTests() { Ui.Reset(); }

        /// <summary>
        /// Grid.Raise invokes OnClick on the DataGrid inside the named BrowerGrid field; the tests
        /// do this to make that grid the one that toolConfirm and toolOutConfirm act on.
        /// </summary>
        private static void ClickGrid(Form dialog, string gridName)
        {
            Grid.Raise(Ui.Field<BrowerGrid>(dialog, gridName).DataGrid, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Returns one entry per row, in grid order.
        /// </summary>
        private static string[] Templates(Form dialog, string gridName)
        {
            return Grid.Column(dialog, gridName, "MenuTemplate").ToArray();
        }

        [Fact]
        public void AuthoriseAndRevokeOperatorsAndGroupsAndKeepThem()
        {
            var main = Ui.OpenMain();
            Ui.Run(() => Ui.Click(main, "toolAuthenticate"), dialog =>
            {
                // At the start the first operator row already holds 默认模板, and the group rows hold
                // 采购模板 and nothing.
                Assert.Equal(new[] { "默认模板", "", "" }, Templates(dialog, "gridOperators"));
                Assert.Equal(new[] { "采购模板", "" }, Templates(dialog, "gridOperatorGroup"));
                Grid.Select(dialog, "gridOperators", "Code", "zhangsan", "lisi");
                Ui.Click(dialog, "toolConfirm");
                // Only zhangsan and lisi were selected, but all three rows show the template
                // because the first row had it already.
                Assert.Equal(new[] { "默认模板", "默认模板", "默认模板" }, Templates(dialog, "gridOperators"));
                Grid.Select(dialog, "gridOperators", "Code", "admin");
                ClickGrid(dialog, "gridOperatorGroup");
                // Clicking the group grid is expected to clear the admin selection made just
                // before it.
                Assert.Empty(Ui.Field<BrowerGrid>(dialog, "gridOperators").SelectedRows());
                Grid.Select(dialog, "gridOperatorGroup", "Code", "01", "02");
                Ui.Click(dialog, "toolConfirm");
                // The template replaces the first group's 采购模板 and is not shown next to it.
                Assert.Equal(new[] { "默认模板", "默认模板" }, Templates(dialog, "gridOperatorGroup"));
                Grid.Select(dialog, "gridOperatorGroup", "Code", "02");
                ClickGrid(dialog, "gridOperators");
                Assert.Empty(Ui.Field<BrowerGrid>(dialog, "gridOperatorGroup").SelectedRows());
                Grid.Select(dialog, "gridOperators", "Code", "admin");
                // Revokes from admin; the three Ui.Yes passed below match the two confirms and
                // this revoke.
                Ui.Click(dialog, "toolOutConfirm");
                dialog.Close();
            }, Ui.Yes, Ui.Yes, Ui.Yes);
            // A new dialog reads the assignments again, so these rows show what was kept: admin,
            // the first row, is now empty.
            Ui.Run(() => Ui.Click(main, "toolAuthenticate"), dialog =>
            {
                Assert.Equal(new[] { "", "默认模板", "默认模板" }, Templates(dialog, "gridOperators"));
                Assert.Equal(new[] { "默认模板", "默认模板" }, Templates(dialog, "gridOperatorGroup"));
                ClickGrid(dialog, "gridOperatorGroup");
                Grid.Select(dialog, "gridOperatorGroup", "Code", "01");
                Ui.Click(dialog, "toolOutConfirm");
                Assert.Equal(new[] { "", "默认模板" }, Templates(dialog, "gridOperatorGroup"));
                dialog.Close();
            }, Ui.Yes);
        }

        [Fact]
        public void FailedSaveShowsErrorClosesAndKeepsAssignments()
        {
            var main = Ui.OpenMain();
            Action<string, string, string> fail = (gridName, code, button) => Ui.Run(() => Ui.Click(main, "toolAuthenticate"), dialog =>
            {
                // Reflection replaces the dialog's private accesser with a NetAccesser for another
                // address, so the save that follows is expected to fail.
                dialog.GetType().GetField("accesser", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, new NetAccesser("http://127.0.0.1:9/", emLinkType.Auto));
                ClickGrid(dialog, gridName);
                Grid.Select(dialog, gridName, "Code", code);
                Ui.Click(dialog, button);
                // After the failure the dialog is expected to be hidden.
                Assert.False(dialog.Visible);
            }, Ui.Yes, Ui.Ok);
            // Each run adds two messages, the Yes prompt and then the Ok error, so Messages[1] is
            // the operator error and Messages[3] the group revoke error.
            fail("gridOperators", "zhangsan", "toolConfirm");
            fail("gridOperatorGroup", "01", "toolOutConfirm");
            Assert.StartsWith("授权模板默认模板发生异常", Ui.Messages[1]);
            Assert.StartsWith("模板授权发生异常", Ui.Messages[3]);
            // Reopened with its normal accesser, the dialog still shows the starting assignments.
            Ui.Run(() => Ui.Click(main, "toolAuthenticate"), dialog =>
            {
                Assert.Equal(new[] { "默认模板", "", "" }, Templates(dialog, "gridOperators"));
                Assert.Equal(new[] { "采购模板", "" }, Templates(dialog, "gridOperatorGroup"));
                dialog.Close();
            });
        }

        [Fact]
        public void AuthoriseOrRevokeWithNothingSelectedShowsMessage()
        {
            var main = Ui.OpenMain();
            Ui.Run(() => Ui.Click(main, "toolAuthenticate"), dialog =>
            {
                ClickGrid(dialog, "gridOperatorGroup");
                // Clicking the grid is not enough here: the selection is cleared so that both
                // buttons find no group selected.
                Ui.Field<BrowerGrid>(dialog, "gridOperatorGroup").DataGrid.ClearSelection();
                Ui.Click(dialog, "toolConfirm");
                Ui.Click(dialog, "toolOutConfirm");
                // Switching to the operator grid with no row selected makes toolConfirm show the
                // operator message instead.
                ClickGrid(dialog, "gridOperators");
                Ui.Click(dialog, "toolConfirm");
                Assert.Equal(new[] { "默认模板", "", "" }, Templates(dialog, "gridOperators"));
                dialog.Close();
            }, Ui.Ok, Ui.Ok, Ui.Ok);
            // Messages keeps every text in order: two group messages and then the operator one.
            Assert.Equal(new[] { "请选择将模版授权给某一或者某些用户组！", "请选择将模版授权给某一或者某些用户组！", "请选择将模板授权给某一或某些用户！" }, Ui.Messages);
        }

        [Fact]
        public void IpAddressesAreAddedDeletedAndKept()
        {
            var main = Ui.OpenMain();
            Ui.Run(() => Ui.Click(main, "toolIP"), dialog =>
            {
                Assert.Equal(new[] { "127.0.0.1" }, Grid.Column(dialog, "gridIP", "IP"));
                // This first add, made before any text is entered, is expected to give the single
                // message checked after the run.
                Ui.Click(dialog, "btnAdd");
                Grid.Set(dialog, "txtIP", "127.0.0.2");
                Ui.Click(dialog, "btnAdd");
                Assert.Equal(new[] { "127.0.0.1", "127.0.0.2" }, Grid.Column(dialog, "gridIP", "IP"));
                Grid.Select(dialog, "gridIP", "IP", "127.0.0.1");
                // No confirmation is expected for the delete, since only one Ui.Ok is passed.
                Ui.Click(dialog, "btnDelete");
                dialog.Close();
            }, Ui.Ok);
            Assert.StartsWith("IP地址不能为空", Ui.Messages.Single());
            Ui.Run(() => Ui.Click(main, "toolIP"), dialog =>
            {
                Assert.Equal(new[] { "127.0.0.2" }, Grid.Column(dialog, "gridIP", "IP"));
                dialog.Close();
            });
            // With the second template chosen in cmbTemplate, the IP list is empty, so the
            // addresses belong to the chosen template.
            Ui.Run(() => { Ui.Field<ComboBox>(main, "cmbTemplate").SelectedIndex = 1; Ui.Click(main, "toolIP"); }, dialog =>
            {
                Assert.Empty(Grid.Column(dialog, "gridIP", "IP"));
                dialog.Close();
            });
        }
    }
}
