/*
 * Lets a user pick a menu template from a drop-down and assign it to, or clear it from, the
 * operators or operator groups selected in two grids, saving each change through the remote
 * TemplateDatabase service. The Load handler creates the NetAccesser, then BindDataToGrid fetches
 * the template list, the operators with their MenuTemplateRights rows, and the groups with their
 * MenuTemplateRightGroup rows, noting which operator and group GUIDs already have a rights row.
 * Each toolbar handler checks a right, picks the grid clicked last, asks for confirmation, edits
 * the matching dataset and posts it back with the Save command. It then reloads everything on
 * success or closes the form on failure.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Romens.RCP.NET;
using Romens.Common.Win;
using System.Collections.Generic;

namespace ERP.Win.TemplateDefination
{
    /// <summary>
    /// Form built on FormBase, which supplies FacadeURL, LinkType, rightModelGuid and GetRightValue
    /// used below.
    /// </summary>
    public class frmOperatorsAuthenticate : Romens.Common.Win.FormBase
    {
        /// <summary>
        /// Passed as the user argument of every DoPostBack call here, so the caller should set it
        /// before the form loads.
        /// </summary>
        public string userGuid;
        /// <summary>
        /// Stays null until the Load handler creates it; BindDataToGrid and the save methods
        /// dereference it, so they cannot run before Load.
        /// </summary>
        Romens.RCP.NET.NetAccesser accesser = null;
        System.Data.DataSet templateDataset = new DataSet();
        DataSet operatorDataset = new DataSet();
        DataSet operatorGroupDataset = new DataSet();
        /// <summary>
        /// When non-empty, this Guid preselects the combo entry whose Guid value matches, both in
        /// BindDataToGrid and in the Load handler; empty leaves the combo's own first choice.
        /// </summary>
        public string templateGuid = string.Empty;
        /// <summary>
        /// True makes the toolbar actions work on the operators grid and false on the groups grid;
        /// clicking either grid switches it, and a true value at load time also clears the group
        /// grid's selection.
        /// </summary>
        public bool isOperatorGridSelected = true;
        /// <summary>
        /// Compared with the combo's SelectedValue to decide the IsDefault and IsSystem flags
        /// written by all four save methods.
        /// </summary>
        public string defaultTemplateName = "默认模版";

        /// <summary>
        /// OperatorGuid of each loaded MenuTemplateRights row; it decides whether an operator gets
        /// a new rights row or has its existing one updated. BindDataToGrid only appends to it, and
        /// it is read only through Contains, so repeated entries do not change any result.
        /// </summary>
        private List<string> operatorGuidCollection = new List<string>();
        /// <summary>
        /// OperatorGroupGuid of each loaded MenuTemplateRightGroup row, used the same way for
        /// groups.
        /// </summary>
        private List<string> operatorGroupGuidCollection = new List<string>();

        private StatusStrip statusStrip1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolConfirm;
        private ToolStripButton toolExit;
        private SplitContainer splitOperatorAndGroup;
        private Label lblIndicate;
        private ComboBox cmbTemplate;
        private Romens.Common.Win.Controls.BrowerGrid gridOperators;
        private Romens.Common.Win.Controls.BrowerGrid gridOperatorGroup;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolOutConfirm;
        private ToolStripSeparator toolStripSeparator2;
        private IContainer components = null;
        /// <summary>
        /// The handlers are attached after InitializeComponent because the controls they hang on
        /// are created there and are null before it runs.
        /// </summary>
        public frmOperatorsAuthenticate()
        {
            InitializeComponent();
            this.Load += new System.EventHandler(frmOperatorsAuthenticate_Load);
            this.toolConfirm.Click += new System.EventHandler(this.toolConfirm_Click);
            this.toolOutConfirm.Click += new System.EventHandler(this.toolOutConfirm_Click);
            this.toolExit.Click += new System.EventHandler(this.toolExit_Click);
            this.gridOperators.DataGrid.Click += new System.EventHandler(gridOperators_Click);
            this.gridOperatorGroup.DataGrid.Click += new System.EventHandler(gridOperatorGroup_Click);
            this.cmbTemplate.SelectedValueChanged += new EventHandler(cmbTemplate_SelectedValueChanged);
        }

        private void toolOutConfirm_Click(object sender, EventArgs e)
        {
            bool result = false;
            string error = string.Empty;
            //反授权权限
            if (!RightCheck("反授权"))
                return;
            // The target grid depends only on which grid was clicked last, not on where rows
            // happen to be selected.
            if (this.isOperatorGridSelected)
            {
                if (gridOperators.SelectedRows().Count < 1)
                {
                    MessageBox.Show("请选择将模板授权给某一或某些用户！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    if (DialogResult.Yes != MessageBox.Show("确认要清除用户授权吗？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                        return;
                    // On success the data is reloaded; on failure the error is shown and the form
                    // closes, so edits already made to the dataset are not kept.
                    result = UnAuthenticateOperators(ref error);
                    if (result)
                    {
                        this.BindDataToGrid();
                    }
                    else
                    {
                        MessageBox.Show("授权模板" + this.cmbTemplate.Text + "发生异常" + error + ",授权退出！", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                    }
                }
            }
            else
            {
                if (gridOperatorGroup.SelectedRows().Count < 1)
                {
                    MessageBox.Show("请选择将模版授权给某一或者某些用户组！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    if (DialogResult.Yes != MessageBox.Show("确认要清除用户组授权吗？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                        return;
                    result = UnAuthenticateGroup(ref error);
                    if (result)
                    {
                        this.BindDataToGrid();
                    }
                    else
                    {
                        MessageBox.Show("模板授权发生异常" + error + ",模板授权退出！", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the window title in step with the chosen template's display name.
        /// </summary>
        private void cmbTemplate_SelectedValueChanged(object sender, EventArgs e)
        {
            string text = string.Format("操作员或组模板授权   模板名称- {0}", cmbTemplate.Text);
            this.Text = text;
        }

        /// <summary>
        /// Clicking the group grid makes the actions target groups and clears row selection in the
        /// operator grid. The loop starts at index 1, so row 0 is never touched.
        /// </summary>
        private void gridOperatorGroup_Click(object sender, EventArgs e)
        {
            this.isOperatorGridSelected = false;
            for (int i = 1; i < this.gridOperators.DataGrid.Rows.Count; i++)
                this.gridOperators.DataGrid.Rows[i].Selected = false;
        }

        /// <summary>
        /// Mirror of the group handler: actions now target operators, and the group grid's
        /// selection is cleared from row 1 on.
        /// </summary>
        private void gridOperators_Click(object sender, EventArgs e)
        {
            this.isOperatorGridSelected = true;
            for (int i = 1; i < this.gridOperatorGroup.DataGrid.Rows.Count; i++)
                this.gridOperatorGroup.DataGrid.Rows[i].Selected = false;
        }

        /// <summary>
        /// Clears the template from selected groups by blanking MenuTemplateGuid on their existing
        /// rights rows and rewriting both flags. The rows are kept, and groups with no rights row
        /// are skipped. It returns false and fills error if the save throws.
        /// </summary>
        private bool UnAuthenticateGroup(ref string error)
        {
            bool result = false;
            bool lIsDefault = false;
            bool lIsSystem = false;
            // The match ignores letter case under the invariant culture, so the flags become true
            // only when the selected value equals defaultTemplateName in that sense.
            if (this.cmbTemplate.SelectedValue.ToString().Equals(this.defaultTemplateName, StringComparison.InvariantCultureIgnoreCase))
            {
                lIsDefault = true;
                lIsSystem = true;
            }
            else
            {
                lIsDefault = false;
                lIsSystem = false;
            }
            foreach (C1.Win.C1FlexGrid.Row row in this.gridOperatorGroup.SelectedRows())
            {
                if (this.operatorGroupGuidCollection.Contains(row["Guid"].ToString()))
                {
                    // The filter is built by joining the GUID text into the expression, and only
                    // the first match is changed. Because the GUID came from this table at load
                    // time, at least one row is expected.
                    DataRow[] rowArray = this.operatorGroupDataset.Tables["MenuTemplateRightGroup"].Select("OperatorGroupGuid='" + row["Guid"].ToString() + "'");
                    rowArray[0]["MenuTemplateGuid"] = "";
                    rowArray[0]["IsDefault"] = lIsDefault;
                    rowArray[0]["IsSystem"] = lIsSystem;
                }
            }
            try
            {
                Hashtable hash = new Hashtable();
                hash["ds"] = this.operatorGroupDataset;
                // The whole group dataset, including the OperatorGroup table shown in the grid, is
                // sent as the "ds" entry. Any exception from the call is caught, and its message
                // is handed back through error.
                this.accesser.DoPostBack("TemplateDatabase", this.userGuid, "Save", hash);
                result = true;
            }
            catch (Exception exception)
            {
                result = false;
                error = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Operator counterpart of UnAuthenticateGroup: it blanks MenuTemplateGuid on the selected
        /// operators' existing MenuTemplateRights rows and posts the whole operator dataset.
        /// </summary>
        private bool UnAuthenticateOperators(ref string error)
        {
            bool result = false;
            bool lIsDefault = false;
            bool lIsSystem = false;
            if (this.cmbTemplate.SelectedValue.ToString().Equals(this.defaultTemplateName, StringComparison.InvariantCultureIgnoreCase))
            {
                lIsDefault = true;
                lIsSystem = true;
            }
            else
            {
                lIsDefault = false;
                lIsSystem = false;
            }
            foreach (C1.Win.C1FlexGrid.Row row in this.gridOperators.SelectedRows())
            {
                if (this.operatorGuidCollection.Contains(row["Guid"].ToString()))
                {
                    DataRow[] rowArray = this.operatorDataset.Tables["MenuTemplateRights"].Select("OperatorGuid='" + row["Guid"].ToString() + "'");
                    rowArray[0]["MenuTemplateGuid"] = "";
                    rowArray[0]["IsDefault"] = lIsDefault;
                    rowArray[0]["IsSystem"] = lIsSystem;
                }
            }
            // Commits any edit still pending in this table's currency manager, so the posted
            // dataset holds the final values.
            this.BindingContext[this.operatorDataset.Tables["MenuTemplateRights"]].EndCurrentEdit();
            try
            {
                Hashtable hash = new Hashtable();
                hash["ds"] = this.operatorDataset;
                this.accesser.DoPostBack("TemplateDatabase", this.userGuid, "Save", hash);
                result = true;
            }
            catch (Exception exception)
            {
                result = false;
                error = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Assigns the chosen template to each selected operator. For example, with operators A and
        /// B selected where only A already has a rights row, A's row is updated in place and B gets
        /// a new row with a fresh Guid. B's GUID enters operatorGuidCollection only when
        /// BindDataToGrid runs after a successful save.
        /// </summary>
        public bool AuthenticateOperators(ref string error)
        {
            bool result = false;
            bool lIsDefault = false;
            bool lIsSystem = false;
            if (this.cmbTemplate.SelectedValue.ToString().Equals(this.defaultTemplateName, StringComparison.InvariantCultureIgnoreCase))
            {
                lIsDefault = true;
                lIsSystem = true;
            }
            else
            {
                lIsDefault = false;
                lIsSystem = false;
            }
            foreach (C1.Win.C1FlexGrid.Row row in this.gridOperators.SelectedRows())
            {
                if (!this.operatorGuidCollection.Contains(row["Guid"].ToString()))
                {
                    DataRow newRow = this.operatorDataset.Tables["MenuTemplateRights"].NewRow();
                    newRow["Guid"] = Guid.NewGuid().ToString();
                    // SelectedValue is the template's Guid because the combo's ValueMember is
                    // "Guid".
                    newRow["MenuTemplateGuid"] = this.cmbTemplate.SelectedValue.ToString();
                    newRow["OperatorGuid"] = row["Guid"];
                    newRow["IsDefault"] = lIsDefault;
                    newRow["IsSystem"] = lIsSystem;
                    this.operatorDataset.Tables["MenuTemplateRights"].Rows.Add(newRow);
                }
                else
                {
                    DataRow[] rowArray = this.operatorDataset.Tables["MenuTemplateRights"].Select("OperatorGuid='" + row["Guid"].ToString() + "'");
                    rowArray[0]["MenuTemplateGuid"] = this.cmbTemplate.SelectedValue.ToString();
                    rowArray[0]["IsDefault"] = lIsDefault;
                    rowArray[0]["IsSystem"] = lIsSystem;
                }
            }
            this.BindingContext[this.operatorDataset.Tables["MenuTemplateRights"]].EndCurrentEdit();
            try
            {
                Hashtable hash = new Hashtable();
                hash["ds"] = this.operatorDataset;
                this.accesser.DoPostBack("TemplateDatabase", this.userGuid, "Save", hash);
                result = true;
            }
            catch (Exception exception)
            {
                result = false;
                error = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Group counterpart of AuthenticateOperators: it inserts or updates MenuTemplateRightGroup
        /// rows keyed by OperatorGroupGuid, then posts the whole group dataset.
        /// </summary>
        public bool AuthenticateGroup(ref string error)
        {
            bool result = false;
            bool lIsDefault = false;
            bool lIsSystem = false;
            if (this.cmbTemplate.SelectedValue.ToString().Equals(this.defaultTemplateName, StringComparison.InvariantCultureIgnoreCase))
            {
                lIsDefault = true;
                lIsSystem = true;
            }
            else
            {
                lIsDefault = false;
                lIsSystem = false;
            }
            foreach (C1.Win.C1FlexGrid.Row row in this.gridOperatorGroup.SelectedRows())
            {
                if (!this.operatorGroupGuidCollection.Contains(row["Guid"].ToString()))
                {
                    DataRow newRow = this.operatorGroupDataset.Tables["MenuTemplateRightGroup"].NewRow();
                    newRow["Guid"] = Guid.NewGuid().ToString();
                    newRow["MenuTemplateGuid"] = this.cmbTemplate.SelectedValue.ToString();
                    newRow["OperatorGroupGuid"] = row["Guid"];
                    newRow["IsDefault"] = lIsDefault;
                    newRow["IsSystem"] = lIsSystem;
                    this.operatorGroupDataset.Tables["MenuTemplateRightGroup"].Rows.Add(newRow);
                }
                else
                {
                    DataRow[] rowArray = this.operatorGroupDataset.Tables["MenuTemplateRightGroup"].Select("OperatorGroupGuid='" + row["Guid"].ToString() + "'");
                    rowArray[0]["MenuTemplateGuid"] = this.cmbTemplate.SelectedValue.ToString();
                    rowArray[0]["IsDefault"] = lIsDefault;
                    rowArray[0]["IsSystem"] = lIsSystem;
                }
            }
            try
            {
                Hashtable hash = new Hashtable();
                hash["ds"] = this.operatorGroupDataset;
                this.accesser.DoPostBack("TemplateDatabase", this.userGuid, "Save", hash);
                result = true;
            }
            catch (Exception exception)
            {
                result = false;
                error = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Returns whether the current user holds the named right under the form's right model,
        /// showing a message when it is refused.
        /// </summary>
        private bool RightCheck(string rightText)
        {
            try
            {
                // With no right model set, every right is granted.
                if (rightModelGuid.Length == 0)
                {
                    return true;
                }
                object rightvalue = GetRightValue(rightModelGuid, rightText);
                // A missing or DBNull value counts as granted.
                if (rightvalue == null || rightvalue == DBNull.Value)
                {
                    rightvalue = true;
                }
                // Only a value whose text upper-cases to "FALSE" refuses. A bool false gives
                // "False" and is refused, while 0 gives "0" and passes.
                if (rightvalue.ToString().ToUpper() == "FALSE")
                {
                    MessageBox.Show("对不起，你无此权限!");
                }
                if (rightvalue.ToString().ToUpper() == "FALSE")
                {
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return false;
            }
        }


        private void toolExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Assign handler. After the "授权" right check it follows the same path as the clear
        /// handler, calling AuthenticateOperators or AuthenticateGroup for the grid clicked last.
        /// </summary>
        private void toolConfirm_Click(object sender, EventArgs e)
        {
            bool result = false;
            string error = string.Empty;
            //授权权限
            if (!RightCheck("授权"))
                return;
            if (this.isOperatorGridSelected)
            {
                if (this.gridOperators.SelectedRows().Count < 1)
                {
                    MessageBox.Show("请选择将模板授权给某一或某些用户！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    if (DialogResult.Yes != MessageBox.Show("确认要将模板 '" + this.cmbTemplate.Text + " '授权给所选用户吗？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                        return;
                    result = this.AuthenticateOperators(ref error);
                    if (result)
                    {
                        this.BindDataToGrid();
                    }
                    else
                    {
                        MessageBox.Show("授权模板" + this.cmbTemplate.Text + "发生异常" + error + ",授权退出！", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                    }
                }
            }
            else
            {
                if (this.gridOperatorGroup.SelectedRows().Count < 1)
                {
                    MessageBox.Show("请选择将模版授权给某一或者某些用户组！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    if (DialogResult.Yes != MessageBox.Show("确认要将模板 '" + this.cmbTemplate.Text + " '授权给所选用户组吗？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                        return;
                    result = this.AuthenticateGroup(ref error);
                    if (result)
                    {
                        this.BindDataToGrid();
                    }
                    else
                    {
                        MessageBox.Show("模板授权发生异常" + error + ",模板授权退出！", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Reloads all three datasets from the service, replacing the fields and discarding unsaved
        /// edits. Each result is cast with as, so a non-DataSet reply leaves null, and the table
        /// access after it then throws.
        /// </summary>
        public void BindDataToGrid()
        {
            this.templateDataset = this.accesser.DoPostBack("TemplateDatabase", this.userGuid, "GetTemplateNameData", "") as DataSet;
            this.cmbTemplate.DataSource = this.templateDataset.Tables[0];
            this.cmbTemplate.DisplayMember = "Name";
            this.cmbTemplate.ValueMember = "Guid";
            // The template is selected again because giving the combo a new DataSource resets its
            // selection.
            if (this.templateGuid != string.Empty)
                this.cmbTemplate.SelectedValue = this.templateGuid;
            this.operatorDataset = this.accesser.DoPostBack("TemplateDatabase", this.userGuid, "GetOperators", "") as DataSet;
            // Only the Operators table is shown. The MenuTemplateRights table in the same dataset
            // serves lookups and is what the save methods edit.
            this.gridOperators.BoundToDataSet(this.operatorDataset, this.operatorDataset.Tables["Operators"].TableName);
            foreach (DataRow row in this.operatorDataset.Tables["MenuTemplateRights"].Rows)
            {
                this.operatorGuidCollection.Add(row["OperatorGuid"].ToString());
            }
            // The command name is passed exactly as the service expects it.
            this.operatorGroupDataset = this.accesser.DoPostBack("TemplateDatabase", this.userGuid, "GetOpertorsGroup", "") as DataSet;
            this.gridOperatorGroup.BoundToDataSet(this.operatorGroupDataset, this.operatorGroupDataset.Tables["OperatorGroup"].TableName);
            foreach (DataRow row in this.operatorGroupDataset.Tables["MenuTemplateRightGroup"].Rows)
            {
                this.operatorGroupGuidCollection.Add(row["OperatorGroupGuid"].ToString());
            }
        }

        /// <summary>
        /// Generic wrapper that sends any TemplateDatabase command with the given payload for the
        /// current user.
        /// </summary>
        private object FacadeFor(object hash, string querytype)
        {
            return this.accesser.DoPostBack("TemplateDatabase", this.userGuid, querytype, hash);
        }

        /// <summary>
        /// Creates the accesser from the inherited FacadeURL and LinkType; this must come before
        /// BindDataToGrid, which uses it.
        /// </summary>
        private void frmOperatorsAuthenticate_Load(object sender, EventArgs e)
        {
            this.accesser = new Romens.RCP.NET.NetAccesser(this.FacadeURL, this.LinkType);
            this.BindDataToGrid();
            if (this.templateGuid != string.Empty)
            {
                // Selecting the template here also fires SelectedValueChanged. The title set on
                // the next line then replaces the one that handler wrote.
                this.cmbTemplate.SelectedValue = this.templateGuid;
                this.Text = string.Format("授权模版   模板名称--{0}", this.cmbTemplate.Text);
            }
            else
            {
                this.Text = "模版授权";
            }
            // Null sender and args are fine because the click handler does not read them.
            if(this.isOperatorGridSelected)
                this.gridOperators_Click(null,null);
        }

        /// <summary>
        /// Disposes designer-created components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a toolbar with assign, clear and exit buttons, and a horizontal
        /// splitter with operators on top and groups below. It also places the template label and
        /// combo on the top right. The event wiring is done in the constructor, not here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOperatorsAuthenticate));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolConfirm = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolExit = new System.Windows.Forms.ToolStripButton();
            this.splitOperatorAndGroup = new System.Windows.Forms.SplitContainer();
            this.gridOperators = new Romens.Common.Win.Controls.BrowerGrid();
            this.gridOperatorGroup = new Romens.Common.Win.Controls.BrowerGrid();
            this.lblIndicate = new System.Windows.Forms.Label();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.toolOutConfirm = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1.SuspendLayout();
            this.splitOperatorAndGroup.Panel1.SuspendLayout();
            this.splitOperatorAndGroup.Panel2.SuspendLayout();
            this.splitOperatorAndGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 372);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(726, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolConfirm,
            this.toolStripSeparator1,
            this.toolOutConfirm,
            this.toolStripSeparator2,
            this.toolExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(726, 35);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolConfirm
            // 
            this.toolConfirm.Image = ((System.Drawing.Image)(resources.GetObject("toolConfirm.Image")));
            this.toolConfirm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolConfirm.Name = "toolConfirm";
            this.toolConfirm.Size = new System.Drawing.Size(33, 32);
            this.toolConfirm.Text = "授权";
            this.toolConfirm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // toolExit
            // 
            this.toolExit.Image = ((System.Drawing.Image)(resources.GetObject("toolExit.Image")));
            this.toolExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExit.Name = "toolExit";
            this.toolExit.Size = new System.Drawing.Size(33, 32);
            this.toolExit.Text = "退出";
            this.toolExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // splitOperatorAndGroup
            // 
            this.splitOperatorAndGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitOperatorAndGroup.Location = new System.Drawing.Point(0, 35);
            this.splitOperatorAndGroup.Name = "splitOperatorAndGroup";
            this.splitOperatorAndGroup.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitOperatorAndGroup.Panel1
            // 
            this.splitOperatorAndGroup.Panel1.Controls.Add(this.gridOperators);
            // 
            // splitOperatorAndGroup.Panel2
            // 
            this.splitOperatorAndGroup.Panel2.Controls.Add(this.gridOperatorGroup);
            this.splitOperatorAndGroup.Size = new System.Drawing.Size(726, 337);
            this.splitOperatorAndGroup.SplitterDistance = 160;
            this.splitOperatorAndGroup.TabIndex = 3;
            // 
            // gridOperators
            // 
            this.gridOperators.CtrlObject = null;
            this.gridOperators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridOperators.FacadeURL = "";
            this.gridOperators.KeyField = "";
            this.gridOperators.LinkType = Romens.RCP.NET.emLinkType.refless;
            this.gridOperators.Location = new System.Drawing.Point(0, 0);
            this.gridOperators.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gridOperators.Name = "gridOperators";
            this.gridOperators.NetInfo = "";
            this.gridOperators.Size = new System.Drawing.Size(726, 160);
            this.gridOperators.SysDate = new System.DateTime(((long)(0)));
            this.gridOperators.TabIndex = 0;
            this.gridOperators.TipCaption = "";
            // 
            // gridOperatorGroup
            // 
            this.gridOperatorGroup.CtrlObject = null;
            this.gridOperatorGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridOperatorGroup.FacadeURL = "";
            this.gridOperatorGroup.KeyField = "";
            this.gridOperatorGroup.LinkType = Romens.RCP.NET.emLinkType.refless;
            this.gridOperatorGroup.Location = new System.Drawing.Point(0, 0);
            this.gridOperatorGroup.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gridOperatorGroup.Name = "gridOperatorGroup";
            this.gridOperatorGroup.NetInfo = "";
            this.gridOperatorGroup.Size = new System.Drawing.Size(726, 173);
            this.gridOperatorGroup.SysDate = new System.DateTime(((long)(0)));
            this.gridOperatorGroup.TabIndex = 0;
            this.gridOperatorGroup.TipCaption = "";
            // 
            // lblIndicate
            // 
            this.lblIndicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIndicate.AutoSize = true;
            this.lblIndicate.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIndicate.Location = new System.Drawing.Point(457, 8);
            this.lblIndicate.Name = "lblIndicate";
            this.lblIndicate.Size = new System.Drawing.Size(59, 13);
            this.lblIndicate.TabIndex = 4;
            this.lblIndicate.Text = "界面模板";
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Location = new System.Drawing.Point(536, 6);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(162, 20);
            this.cmbTemplate.TabIndex = 5;
            // 
            // toolOutConfirm
            // 
            this.toolOutConfirm.Image = ((System.Drawing.Image)(resources.GetObject("toolOutConfirm.Image")));
            this.toolOutConfirm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolOutConfirm.Name = "toolOutConfirm";
            this.toolOutConfirm.Size = new System.Drawing.Size(45, 32);
            this.toolOutConfirm.Text = "反授权";
            this.toolOutConfirm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
            // 
            // frmOperatorsAuthenticate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(726, 394);
            this.Controls.Add(this.cmbTemplate);
            this.Controls.Add(this.lblIndicate);
            this.Controls.Add(this.splitOperatorAndGroup);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "frmOperatorsAuthenticate";
            this.ShowIcon = false;
            this.Text = "人员模板授权";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitOperatorAndGroup.Panel1.ResumeLayout(false);
            this.splitOperatorAndGroup.Panel2.ResumeLayout(false);
            this.splitOperatorAndGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
