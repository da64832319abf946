/*
 * Checks the function-rights dialog opened from the editor's entries, and what granted and revoked
 * rights let each signed-in operator do. Every step goes through Ui.Run, whose dialog answers are
 * handed out in the order the modal windows open, including message boxes raised inside an
 * answered dialog. Message box texts collect in Ui.Messages for the asserts. SetRights changes
 * rights as the default operator, then a second editor opened under another operator guid shows
 * the outcome.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class RightTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this reloads the sample data, closes
        /// forms left open and clears collected messages before each test.
        /// </summary>
        public RightTests() { Ui.Reset(); }

        /// <summary>
        /// Message box text each refused action shows, compared against Ui.Messages.
        /// </summary>
        private const string Refused = "对不起，你无此权限!";

        /// <summary>Opens 功能授权 on the editor's own entry and grants or revokes rights of operators.</summary>
        private static void SetRights(object main, bool granted, string operatorName, params string[] rights)
        {
            // The first step opens the rights dialog for the editor's own entry under the
            // menu-settings node, and Ui.Run fails if it never opens. The dialog answer sets
            // Selected on every row, true only where 姓名 matches the operator and RightName is one
            // of the rights, before the single grant or revoke click.
            Ui.Run(() =>
            {
                Grid.Open(main, "系统管理", "系统设置", "菜单设置");
                Grid.Select(main, "gridFunction", "Name", "主控台编辑器");
                Ui.Click(main, "tbFunc");
            }, dialog =>
            {
                var grid = Ui.Field<Romens.Common.Win.Controls.BrowerGrid>(dialog, "gridPopedom").DataGrid;
                grid.ClearSelection();
                for (int i = 1; i < grid.Rows.Count; i++)
                    grid.Rows[i].Selected = grid.Rows[i]["姓名"].ToString() == operatorName && rights.Contains(grid.Rows[i]["RightName"].ToString());
                Ui.Click(dialog, granted ? "toolGrant" : "toolRevoke");
                dialog.Close();
            });
        }

        [Fact]
        public void FunctionPermissionsListGrantAndRevokeRightsOfTheBoundModel()
        {
            var main = Ui.OpenMain();
            Ui.Run(() =>
            {
                Grid.Open(main, "采购管理", "采购订单", "订单录入");
                Grid.Select(main, "gridFunction", "Name", "订单打印");
                Ui.Click(main, "tbFunc");
                Grid.Open(main);
                Grid.Select(main, "gridFunction", "Name", "采购管理");
                Ui.Click(main, "tbFunc");
            }, Ui.Ok, Ui.Ok);
            // Neither entry has rights bound, so each click shows this message box instead of the
            // rights dialog.
            Assert.Equal(new[] { "当前节点没有绑定权限!", "当前节点没有绑定权限!" }, Ui.Messages);
            Ui.Run(() =>
            {
                Grid.Open(main, "采购管理", "采购订单", "订单录入");
                Grid.Select(main, "gridFunction", "Name", "新增订单");
                Ui.Click(main, "tbFunc");
            }, dialog =>
            {
                Assert.Equal(new[] { "管理员", "管理员", "李四", "李四", "张三", "张三" }, Grid.Column(dialog, "gridPopedom", "姓名"));
                Assert.Equal(new[] { "新增", "审核" }, Grid.Column(dialog, "gridPopedom", "RightName").Take(2));
                Assert.All(Grid.Column(dialog, "gridPopedom", "IsGranted"), v => Assert.Equal("True", v));
                Grid.Select(dialog, "gridPopedom", "姓名", "张三");
                Ui.Click(dialog, "toolRevoke");
                Assert.Equal(new[] { "True", "True", "True", "True", "False", "False" }, Grid.Column(dialog, "gridPopedom", "IsGranted"));
                dialog.Close();
            });
            // The order entry is still selected in the main grid, so this reopens its rights, now
            // read back after the revoke.
            Ui.Run(() => Ui.Click(main, "tbFunc"), dialog =>
            {
                Assert.Equal(new[] { "True", "True", "True", "True", "False", "False" }, Grid.Column(dialog, "gridPopedom", "IsGranted"));
                Grid.Select(dialog, "gridPopedom", "RightName", "审核");
                // Selecting by RightName picks the second right of every operator, rows 2, 4 and
                // 6; only row 6 was False, so it alone changes.
                Ui.Click(dialog, "toolGrant");
                Assert.Equal(new[] { "True", "True", "True", "True", "False", "True" }, Grid.Column(dialog, "gridPopedom", "IsGranted"));
                dialog.Close();
            });
        }

        [Fact]
        public void RevokedRightsRefuseTheirActionsAndGrantedOrUnsetRightsAllowThem()
        {
            var admin = Ui.OpenMain();
            SetRights(admin, false, "张三", "新增", "修改", "删除", "授权", "反授权", "恢复", "新增模板");
            SetRights(admin, false, "李四", "授权查看", "新增");
            SetRights(admin, true, "李四", "新增");

            var refused = Ui.OpenMain(userGuid: "OP002");
            // The first five steps each expect one refusal box; the authorize dialog adds two more
            // from its confirm and out-confirm clicks, seven in all.
            Ui.Run(() => { Grid.Open(refused); Ui.Click(refused, "toolNew"); }, Ui.Ok);
            Ui.Run(() => { Grid.Select(refused, "gridFunction", "Name", "常用功能"); Grid.DoubleClick(refused); }, Ui.Ok);
            Ui.Run(() => Ui.Click(refused, "toolDelete"), Ui.Ok);
            Ui.Run(() => Ui.Click(refused, "toolRecovery"), Ui.Ok);
            Ui.Run(() => Ui.Field<ComboBox>(refused, "cmbTemplate").SelectedIndex = 2, Ui.Ok);
            Ui.Run(() => Ui.Click(refused, "toolAuthenticate"), dialog =>
            {
                Grid.Select(dialog, "gridOperators", "Code", "lisi");
                Ui.Click(dialog, "toolConfirm");
                Ui.Click(dialog, "toolOutConfirm");
                dialog.Close();
            }, Ui.Ok, Ui.Ok);
            Assert.Equal(Enumerable.Repeat(Refused, 7), Ui.Messages);
            Ui.Run(() =>
            {
                // The refused template change leaves the combo on its first item, and the refused
                // delete and restore leave the root entries as they were.
                Assert.Equal(0, Ui.Field<ComboBox>(refused, "cmbTemplate").SelectedIndex);
                Grid.Open(refused);
                Assert.Equal(new[] { "采购管理", "销售管理", "系统管理", "常用功能" }, Grid.Names(refused));
            });

            Ui.Messages.Clear();
            var allowed = Ui.OpenMain(userGuid: "OP003");
            Ui.Run(() => Ui.Click(allowed, "toolAuthenticate"), Ui.Ok);
            Ui.Run(() => { Grid.Open(allowed); Ui.Click(allowed, "toolNew"); }, dialog => dialog.Close());
            Ui.Run(() => { Grid.Select(allowed, "gridFunction", "Name", "常用功能"); Grid.DoubleClick(allowed); }, dialog => dialog.Close());
            // Under this operator only the authorize action is refused; new and edit open their
            // windows, which are simply closed.
            Assert.Equal(new[] { Refused }, Ui.Messages);
        }
    }
}
