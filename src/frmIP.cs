/*
 * Lists the IP addresses stored for one template and lets the user add or delete them. On Load the
 * form creates the remote client and fetches the MenuTemplateIP table into the ds field, and the
 * grid stays bound to that table. Adding and deleting edit ds in place. Save then posts the whole
 * DataSet to the server's Save call and fetches it again. MenuTemplateGuid must be set before the
 * form loads.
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

namespace ERP.Win.TemplateDefination
{
    /// <summary>
    /// IP授权: the IP addresses that use a template. Added and deleted rows go to the server's Save.
    /// </summary>
    public class frmIP : FormBase
    {
        public string MenuTemplateGuid = string.Empty;
        private NetAccesser accesser = null;
        private DataSet ds = null;
        private RmText txtIP = new RmText();
        private Button btnAdd = new Button();
        private Button btnDelete = new Button();
        private BrowerGrid gridIP = new BrowerGrid();

        public frmIP()
        {
            this.Text = "IP授权";
            this.ShowIcon = false;
            this.ClientSize = new System.Drawing.Size(420, 320);
            this.txtIP.Caption = "IP地址";
            this.txtIP.CaptionWidth = 50;
            this.txtIP.SetBounds(12, 10, 220, 22);
            this.btnAdd.Text = "新增";
            this.btnAdd.SetBounds(252, 9, 75, 23);
            this.btnDelete.Text = "删除";
            this.btnDelete.SetBounds(333, 9, 75, 23);
            this.gridIP.SetBounds(12, 40, 396, 268);
            this.gridIP.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.AddRange(new Control[] { txtIP, btnAdd, btnDelete, gridIP });
            this.Load += new EventHandler(frmIP_Load);
            this.btnAdd.Click += new EventHandler(btnAdd_Click);
            this.btnDelete.Click += new EventHandler(btnDelete_Click);
        }

        private void frmIP_Load(object sender, EventArgs e)
        {
            accesser = new NetAccesser(FacadeURL, LinkType);
            BindIP();
        }

        private void BindIP()
        {
            Hashtable hash = new Hashtable();
            hash["MenuTemplateGuid"] = MenuTemplateGuid;
            // ds is kept in a field because the add and delete handlers change it and Save sends
            // it.
            ds = accesser.DoPostBack("TemplateDatabase", OperatorInfo.UserGuid, "GetTemplateIP", hash) as DataSet;
            gridIP.BoundToDataSet(ds, "MenuTemplateIP");
            gridIP.DataGrid.Cols["Guid"].Visible = false;
            gridIP.DataGrid.Cols["MenuTemplateGuid"].Visible = false;
            gridIP.DataGrid.ClearSelection();
        }

        private void Save()
        {
            Hashtable hash = new Hashtable();
            hash["ds"] = ds;
            accesser.DoPostBack("TemplateDatabase", OperatorInfo.UserGuid, "Save", hash);
            // Reloading replaces ds with a fresh answer. The rows just added or deleted are
            // therefore not sent again on the next Save.
            BindIP();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input is refused before any row is made, and the trimmed
            // text is what gets stored in the row.
            if (txtIP.Text.Trim() == "")
            {
                MessageBox.Show("IP地址不能为空，请输入IP地址！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DataRow row = ds.Tables["MenuTemplateIP"].NewRow();
            // The Guid is made here on the client, and the delete handler later uses it to find
            // this row again.
            row["Guid"] = Guid.NewGuid().ToString();
            row["MenuTemplateGuid"] = MenuTemplateGuid;
            row["IP"] = txtIP.Text.Trim();
            ds.Tables["MenuTemplateIP"].Rows.Add(row);
            txtIP.Text = "";
            Save();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Each selected grid row is matched back to its DataRow by Guid. DataRow.Delete on an
            // unchanged row only marks it as deleted, so the row stays in the DataSet that Save
            // sends.
            foreach (Row row in gridIP.SelectedRows())
                ds.Tables["MenuTemplateIP"].Select("Guid='" + row["Guid"] + "'")[0].Delete();
            Save();
        }
    }
}
