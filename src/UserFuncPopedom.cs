/*
 * Shows a grid of rights for each operator under one right model, loaded from the server's Popedom
 * facade, and lets the user grant or revoke the selected rows. The constructor builds the tool
 * strip and the grid. On Load the form creates the remote client from the inherited FacadeURL and
 * LinkType, then binds the grid. Each button sends the selected operator and right pairs with one
 * granted flag, then reloads the grid so that it shows what the server now holds. FacadeURL,
 * LinkType and RightModelGuid must be set before the form loads.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Romens.Common.PublicString;
using Romens.Common.Win;
using Romens.Common.Win.Controls;
using Romens.RCP.NET;

namespace ERP.Win.PopedomManage
{
    /// <summary>
    /// 功能授权: every operator with every right of one right model; selected rows are granted or revoked.
    /// </summary>
    public class UserFuncPopedom : FormBase
    {
        public string FuncCode = string.Empty;
        public string FunName = string.Empty;
        private NetAccesser accesser = null;
        private ToolStrip toolStrip1 = new ToolStrip();
        private ToolStripButton toolGrant = new ToolStripButton("授权");
        private ToolStripButton toolRevoke = new ToolStripButton("反授权");
        private BrowerGrid gridPopedom = new BrowerGrid();

        public UserFuncPopedom()
        {
            this.ShowIcon = false;
            this.ClientSize = new System.Drawing.Size(560, 400);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { toolGrant, toolRevoke });
            this.gridPopedom.Dock = DockStyle.Fill;
            this.Controls.Add(gridPopedom);
            this.Controls.Add(toolStrip1);
            this.Load += new EventHandler(UserFuncPopedom_Load);
            this.toolGrant.Click += delegate { SetPopedom(true); };
            this.toolRevoke.Click += delegate { SetPopedom(false); };
        }

        private void UserFuncPopedom_Load(object sender, EventArgs e)
        {
            // FuncCode and FunName are read only here, so they must be set before Load to appear
            // in the title.
            this.Text = "功能授权--" + FuncCode + " " + FunName;
            accesser = new NetAccesser(FacadeURL, LinkType);
            BindPopedom();
        }

        private void BindPopedom()
        {
            Hashtable hash = new Hashtable();
            hash["RightModelGuid"] = RightModelGuid;
            DataSet ds = accesser.DoPostBack("Popedom", OperatorInfo.UserGuid, "GetFuncPopedom", hash) as DataSet;
            // The first table of the answer is bound whatever its name. OperatorGuid stays in the
            // data because SetPopedom reads it, but it is hidden from the user.
            gridPopedom.BoundToDataSet(ds, ds.Tables[0].TableName);
            gridPopedom.DataGrid.Cols["OperatorGuid"].Visible = false;
            gridPopedom.DataGrid.ClearSelection();
        }

        private void SetPopedom(bool granted)
        {
            ArrayList items = new ArrayList();
            foreach (Row row in gridPopedom.SelectedRows())
                items.Add(new string[] { row["OperatorGuid"].ToString(), row["RightName"].ToString() });
            // With no row selected, a message is shown and nothing is sent.
            if (items.Count == 0)
            {
                ShowMessage("请选择要授权的操作员！");
                return;
            }
            Hashtable hash = new Hashtable();
            hash["RightModelGuid"] = RightModelGuid;
            hash["Items"] = items;
            hash["IsGranted"] = granted;
            // Each item is a two-string array of operator guid, then right name. The one IsGranted
            // flag applies to every item in the call.
            accesser.DoPostBack("Popedom", OperatorInfo.UserGuid, "SetFuncPopedom", hash);
            BindPopedom();
        }
    }
}
