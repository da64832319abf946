/*
 * Lets the user pick a template from a drop-down and import the menu entries it lacks. On Load the
 * form creates the remote client, fills the combo box with the server's template names, and then
 * lists the lacking entries for the selected template. Changing the selection lists them again.
 * Importing sends the Guids of the selected entries for the chosen template, then refreshes the
 * list from the server.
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
    /// 引入: lists the menu entries a template lacks and imports the selected ones into it.
    /// </summary>
    public class frmSelectMain : FormBase
    {
        private NetAccesser accesser = null;
        private ComboBox cmbTemplate = new ComboBox();
        private BrowerGrid gridMenu = new BrowerGrid();
        private Button btnImport = new Button();
        private Button btnExit = new Button();

        public frmSelectMain()
        {
            this.Text = "引入菜单";
            this.ShowIcon = false;
            this.ClientSize = new System.Drawing.Size(560, 400);
            this.cmbTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTemplate.SetBounds(12, 10, 200, 20);
            this.btnImport.Text = "引入";
            this.btnImport.SetBounds(392, 8, 75, 23);
            this.btnExit.Text = "退出";
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.SetBounds(473, 8, 75, 23);
            this.gridMenu.SetBounds(12, 40, 536, 348);
            this.gridMenu.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.AddRange(new Control[] { cmbTemplate, btnImport, btnExit, gridMenu });
            this.Load += new EventHandler(frmSelectMain_Load);
            this.btnImport.Click += new EventHandler(btnImport_Click);
        }

        private void frmSelectMain_Load(object sender, EventArgs e)
        {
            accesser = new NetAccesser(FacadeURL, LinkType);
            // This call passes an empty string as its parameter rather than a Hashtable.
            DataSet templates = accesser.DoPostBack("TemplateDatabase", OperatorInfo.UserGuid, "GetTemplateNameData", "") as DataSet;
            cmbTemplate.DataSource = templates.Tables[0];
            cmbTemplate.DisplayMember = "Name";
            cmbTemplate.ValueMember = "Guid";
            // The handler is attached only after DataSource, DisplayMember and ValueMember are
            // set. Selection events raised while the list is being bound therefore do not reach
            // it. The explicit BindLackMenu call below fills the grid once instead.
            cmbTemplate.SelectedValueChanged += new EventHandler(cmbTemplate_SelectedValueChanged);
            BindLackMenu();
        }

        private void cmbTemplate_SelectedValueChanged(object sender, EventArgs e)
        {
            BindLackMenu();
        }

        /// <summary>
        /// 模板缺少的菜单
        /// </summary>
        private void BindLackMenu()
        {
            Hashtable hash = new Hashtable();
            // Through the ValueMember set at load, SelectedValue is the Guid column of the chosen
            // template.
            hash["MenuTemplateGuid"] = cmbTemplate.SelectedValue.ToString();
            DataSet ds = accesser.DoPostBack("TemplateDatabase", OperatorInfo.UserGuid, "GetLackMenu", hash) as DataSet;
            // The first table of the answer is bound whatever name it has. Guid stays in the data
            // because the import reads it, but it is hidden from the user.
            gridMenu.BoundToDataSet(ds, ds.Tables[0].TableName);
            gridMenu.DataGrid.Cols["Guid"].Visible = false;
            gridMenu.DataGrid.ClearSelection();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            ArrayList menuGuids = new ArrayList();
            foreach (Row row in gridMenu.SelectedRows())
                menuGuids.Add(row["Guid"].ToString());
            // With nothing selected, a message is shown and no call is made.
            if (menuGuids.Count == 0)
            {
                MessageBox.Show("请选择要引入的菜单！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Hashtable hash = new Hashtable();
            // The template is read again at click time, so the import goes to whichever template
            // is selected now.
            hash["MenuTemplateGuid"] = cmbTemplate.SelectedValue.ToString();
            hash["MenuGuids"] = menuGuids;
            accesser.DoPostBack("TemplateDatabase", OperatorInfo.UserGuid, "ImportMenu", hash);
            // Rebinding shows the lacking entries as the server reports them after the import.
            BindLackMenu();
        }
    }
}
