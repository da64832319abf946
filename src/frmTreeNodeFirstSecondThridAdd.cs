/*
 * Runs a dialog that creates or edits one node of a three-level menu template tree, where Depth 0,
 * 1 and 2 pick the level and IsAddNode picks create or edit. The caller sets the public fields and
 * properties before showing the form, with Depth first because the ParentGuid and ParentName
 * setters read it. On load the form builds its NetAccesser and then, by level, either gets a
 * starting code from the server or fills the controls from MenuRow. Confirm checks the code and
 * name, then posts an insert for the level or calls SaveCommon. It leaves the resulting name and
 * guid in NewNodeName and NewTreeNodeGuid for the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Romens.Common.Win.Controls;
using Romens.Common.Win;
using C1.Win.C1FlexGrid;
using Romens.RCP.NET;
using Romens.Common;
using Romens.Common.PublicString;

namespace ERP.Win.TemplateDefination
{
    public partial class frmTreeNodeFirstSecondThridAdd : FormBase
    {
        /// <summary>
        /// Created in the Load handler, so SaveCommon, FacadeFor and the confirm handler only work
        /// after the form has loaded.
        /// </summary>
        NetAccesser accesser = null;
        public string userGuid;
        /// <summary>
        /// Defaults to int.MaxValue, which matches no case in the Load or confirm switches. A form
        /// shown without a depth does nothing on load, and on confirm it closes after the code and
        /// name checks without posting.
        /// </summary>
        private int depth = int.MaxValue;
        public int Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        public string parentGuid = string.Empty;
        public string ParentGuid
        {
            get { return parentGuid; }
            // At depth 0 the parent is cleared whatever value is passed in, which only takes
            // effect if Depth was set before this property.
            set {if (depth == 0) parentGuid = string.Empty; else parentGuid = value; }
        }

        public string parentName = string.Empty;
        public string ParentName
        {
            get { return parentName; }
            // Follows the same depth 0 rule as ParentGuid; at depths 1 and 2 it is also used to
            // build the window title.
            set { if (depth == 0) parentName = string.Empty; else parentName = value; }
        }

        public string helpCode = string.Empty;

        /// <summary>
        /// Sent with every insert and with the GetParentCode lookup, so the node and its code
        /// belong to this template.
        /// </summary>
        public string menuTemplateGuid = string.Empty;
        public string MenuTemplateGuid
        {
            get { return menuTemplateGuid; }
            set { menuTemplateGuid = value; }
        }

        /// <summary>
        /// Holds any guid the caller presets, which is sent with inserts. After a successful insert
        /// or edit it holds the node's guid, and it is cleared to empty when an insert fails.
        /// </summary>
        public string newNodeGuid = string.Empty;
        /// <summary>
        /// True creates a node at the chosen level; false edits the node held in MenuRow through
        /// SaveCommon.
        /// </summary>
        public bool isAddNode = false;

        public bool IsAddNode
        {
            get { return isAddNode; }
            set { isAddNode = value; }
        }

        public string NewTreeNodeGuid
        {
            get{return newNodeGuid;}
            set{newNodeGuid=value;}
        }

        public System.Data.DataSet ds = null;
        /// <summary>
        /// Guid of the detail record that SaveCommon updates; the caller sets it before an edit.
        /// </summary>
        public string updateMenuTemlateGuid = string.Empty;

        public string newNodeName = string.Empty;
        public string NewNodeName
        {
            get { return newNodeName; }
            set { newNodeName = value; }
        }

        /// <summary>
        /// The row being edited. ShowRowInformation reads it and SaveCommon writes back into it,
        /// including reading MenuGuid, so it must be set before the form loads in edit mode.
        /// </summary>
        public System.Data.DataRow MenuRow = null;

        public frmTreeNodeFirstSecondThridAdd()
        {
            InitializeComponent();
            this.Load += new EventHandler(frmTreeNodeFirstSecondThridAdd_Load);
            this.btnConfirm.Click += new EventHandler(btnConfirm_Click);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            this.txtName.KeyDown += new KeyEventHandler(txtName_KeyDown);
        }

        /// <summary>
        /// The designer already gives btnCancel a Cancel DialogResult, so this sets the same result
        /// and closes the form explicitly.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 保存基本信息，即修改时修改基本信息
        /// </summary>
        public void SaveCommon()
        {
            // On Oracle the row keeps the flag as the text 是 or 否, and elsewhere as a bool;
            // ShowRowInformation reads back both forms. The hash posted below always carries the
            // bool.
            if (OperatorInfo.DBType.ToLower() == "oracle")
                this.MenuRow["IsVisible"] = chkShow.Value ? "是" : "否";
            else
                this.MenuRow["IsVisible"] = chkShow.Value;

            this.MenuRow["Name"] = txtName.Text;
            this.MenuRow["HelpCode"] = txtHelpCode.Text;
            // The order text must parse as an int: empty or non-numeric text throws
            // FormatException here, before anything is posted.
            this.MenuRow["OrderIndex"] = Convert.ToInt32(txtOrderIndex.Text);
            this.MenuRow["Notes"] = txtAddition.Text;
            Hashtable hash = new Hashtable();
            hash["Guid"] = updateMenuTemlateGuid;
            hash["Name"] = txtName.Text;
            hash["HelpCode"] = txtHelpCode.Text;
            hash["OrderIndex"] = Convert.ToInt32(txtOrderIndex.Text);
            hash["IsVisible"] = chkShow.Value;
            hash["Notes"] = txtAddition.Text;
            // The server reply is turned into text and parsed as a bool; true means the update was
            // saved.
            if (bool.Parse(this.accesser.DoPostBack("TemplateDatabase", this.userGuid, "UpdateMenuTemplateDetail", hash).ToString()))
            {
                // On success the caller gets OK, the edited name and the row's MenuGuid as the
                // node guid.
                this.DialogResult = DialogResult.OK;
                newNodeName = txtName.Text;
                newNodeGuid = MenuRow["MenuGuid"].ToString();
            }
            else
            {
                MessageBox.Show("系统正忙,请稍候重试!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // On failure the user is told to retry and the result is set to Cancel.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        void btnConfirm_Click(object sender, EventArgs e)
        {
            string reStr = string.Empty;
            // Set before validation, so a failed check still leaves the typed name here; only an
            // insert failure clears it.
            newNodeName = txtName.Text;
            if (txtNo.Text != null && txtNo.Text != "")
            {
                //在编号前添加"U"
                string code = txtNo.Text.Trim();
                // A code of only spaces trims to empty. codeFirst is then empty, and the code becomes
                // just "U".
                string codeFirst = code.Length > 0 ? code.Substring(0, 1) : string.Empty;
                // The check ignores case: " a12 " trims to "a12" and becomes "Ua12", while "u12"
                // stays as it is.
                if (!codeFirst.Equals("U", StringComparison.InvariantCultureIgnoreCase))
                {
                    code = "U" + code;
                }
                // The prefixed code is written back to the box, so the user sees it even if the
                // name check below stops the save.
                txtNo.Text = code;

                if (txtName.Text != null && txtName.Text != "")
                {
                    try
                    {
                        // Chooses create or edit by level. Every create posts the form fields plus
                        // the template guid and formParas, and every edit goes through SaveCommon.
                        switch (depth)
                        {
                            case 0:
                                //新增顶级业务菜单
                                if (isAddNode)
                                {
                                    Hashtable hashtemp = new Hashtable();
                                    hashtemp["Code"] = txtNo.Text;
                                    hashtemp["Name"] = txtName.Text;
                                    hashtemp["HelpCode"] = txtHelpCode.Text;
                                    hashtemp["OrderIndex"] = Convert.ToInt32(txtOrderIndex.Text);
                                    hashtemp["IsVisible"] = chkShow.Value;
                                    hashtemp["Notes"] = txtAddition.Text;
                                    hashtemp["MenuTemplateGuid"] = menuTemplateGuid;
                                    hashtemp["formParms"] = formParas;
                                    hashtemp["newNodeGuid"] = newNodeGuid;
                                    // The reply is a list: item 0 is the success flag as text,
                                    // item 1 a message, and item 2 the new node guid.
                                    List<Object> re = accesser.DoPostBack("TemplateDatabase", userGuid, "InsertMenuTopClass", hashtemp) as List<object>;
                                    reStr = re[1].ToString();
                                    newNodeGuid = re[2].ToString();
                                    // On failure the user sees the server message, the name and
                                    // guid are cleared, and the method returns before Close, so
                                    // the dialog stays open for another try.
                                    if (!Boolean.Parse(re[0].ToString()))
                                    {
                                        MessageBox.Show(reStr, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        newNodeName = string.Empty;
                                        newNodeGuid = string.Empty;
                                        return;
                                    }
                                }
                                else
                                {
                                    SaveCommon();
                                }
                                break;
                            case 1:
                                //新增二级菜单
                                if (isAddNode)
                                {
                                    Hashtable hashtemp = new Hashtable();
                                    // Level 1 sends any preset guid under Guid and links to the
                                    // parent top class through parentGuid.
                                    hashtemp["Guid"] = newNodeGuid;
                                    hashtemp["MenuTopClassGuid"] = parentGuid;
                                    hashtemp["Code"] = txtNo.Text;
                                    hashtemp["Name"] = txtName.Text;
                                    hashtemp["HelpCode"] = txtHelpCode.Text;
                                    hashtemp["OrderIndex"] = Convert.ToInt32(txtOrderIndex.Text);
                                    hashtemp["IsVisible"] = chkShow.Value;
                                    hashtemp["Notes"] = txtAddition.Text;
                                    hashtemp["MenuTemplateGuid"] = menuTemplateGuid;
                                    hashtemp["formParms"] = formParas;

                                    List<Object> re = accesser.DoPostBack("TemplateDatabase", userGuid, "InsertMenuSubSystem", hashtemp) as List<object>;
                                    bool success = Boolean.Parse(re[0].ToString());
                                    reStr = re[1].ToString();
                                    newNodeGuid = re[2].ToString();
                                    if (!success)
                                    {
                                        MessageBox.Show(reStr, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        newNodeName = string.Empty;
                                        newNodeGuid = string.Empty;
                                        return;
                                    }
                                }
                                else
                                {
                                    SaveCommon();
                                }
                                break;
                            case 2:
                                //新增子菜单
                                if (isAddNode)
                                {
                                    Hashtable hashtemp = new Hashtable();
                                    hashtemp["Guid"] = newNodeGuid;
                                    // Level 2 links to the parent subsystem instead, and FacadeFor
                                    // makes the same kind of post as the other levels.
                                    hashtemp["MenuSubSystemGuid"] = parentGuid;
                                    hashtemp["Code"] = txtNo.Text;
                                    hashtemp["Name"] = txtName.Text;
                                    hashtemp["HelpCode"] = txtHelpCode.Text;
                                    hashtemp["OrderIndex"] = Convert.ToInt32(txtOrderIndex.Text);
                                    hashtemp["IsVisible"] = chkShow.Value;
                                    hashtemp["Notes"] = txtAddition.Text;
                                    hashtemp["MenuTemplateGuid"] = menuTemplateGuid;
                                    hashtemp["formParms"] = formParas;
                                    List<Object> re = FacadeFor(hashtemp, "InsertMenuSubFunction") as List<object>;
                                    bool success = Boolean.Parse(re[0].ToString());
                                    reStr = re[1].ToString();
                                    newNodeGuid = re[2].ToString();
                                    if (!success)
                                    {
                                        MessageBox.Show(reStr, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        newNodeName = string.Empty;
                                        newNodeGuid = string.Empty;
                                        return;
                                    }
                                }
                                else
                                {
                                    SaveCommon();
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    catch (Exception exc)
                    {
                        // Any error, such as an unparsable order number, goes up to the caller and
                        // the form does not close.
                        throw exc;
                    }
                    // Reached after a successful insert, after SaveCommon, or when Depth matches
                    // no level. Insert paths do not set DialogResult here.
                    this.Close();
                }
                else
                {
                    MessageBox.Show("项目名称不能为空，请输入名称！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("编号不能为空，请输入编号！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Posts one named request to the TemplateDatabase service with the current user guid; what
        /// comes back depends on the request.
        /// </summary>
        private object FacadeFor(object hash, string querytype)
        {
            return this.accesser.DoPostBack("TemplateDatabase", this.userGuid, querytype, hash);
        }

        /// <summary>
        /// 显示行信息
        /// </summary>
        public void ShowRowInformation()
        {
            try
            {
                // Each read needs its column in MenuRow. A missing column or a null row is caught
                // below and shown in a message box, and the controls after the failing read stay
                // unfilled.
                txtNo.Text = MenuRow["Code"].ToString();
                txtName.Text = MenuRow["Name"].ToString();
                txtHelpCode.Text = MenuRow["HelpCode"].ToString();
                txtOrderIndex.Text = MenuRow["OrderIndex"].ToString();

                // IsVisible may be the text 是 or 否 or a bool, matching the Oracle branch of
                // SaveCommon. Any other text leaves the check box as it was, which is true by the
                // designer default.
                if (MenuRow["IsVisible"].ToString().Equals("是"))
                {
                    chkShow.Value = true;
                }
                else
                {
                    if (MenuRow["IsVisible"].ToString().Equals("否"))
                        chkShow.Value = false;
                }
                if (MenuRow["IsVisible"] is bool)
                    chkShow.Value = Convert.ToBoolean(MenuRow["IsVisible"]);
                if (MenuRow["IsSystem"].ToString().Equals("是"))
                {
                    chkSystem.Value = true;
                }
                else
                {
                    if (MenuRow["IsSystem"].ToString().Equals("否"))
                        chkSystem.Value = false;
                }
                // IsSystem follows the same rules. Its box is disabled in the designer, so it only
                // shows the stored value, and SaveCommon never sends it.
                if (MenuRow["IsSystem"] is bool)
                    chkSystem.Value = Convert.ToBoolean(MenuRow["IsSystem"]);

                txtAddition.Text = MenuRow["Notes"].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        void frmTreeNodeFirstSecondThridAdd_Load(object sender, EventArgs e)
        {
            // FacadeURL and LinkType are read from the form's own members; this must run before
            // any server call below.
            accesser = new NetAccesser(FacadeURL, LinkType);
            switch (depth)
            {
                case 0:
                    if (isAddNode)
                    {
                        txtNo.Enabled = true;
                        // In add mode the title starts from the designer text, while edit mode
                        // replaces it.
                        this.Text = this.Text + "业务功能";
                        // A new top-level code starts as just the U prefix, for the user to
                        // complete.
                        txtNo.Text = "U";
                    }
                    else//修改
                    {
                        this.Text = "子系统功能";
                        // The code cannot be changed when editing, and SaveCommon sends no code.
                        txtNo.Enabled = false;
                        ShowRowInformation();
                    }
                    break;
                case 1:
                    if (isAddNode)
                    {
                        txtNo.Enabled = true;
                        Hashtable hashtemp = new Hashtable();
                        hashtemp["MenuTemplateGuid"] = menuTemplateGuid;
                        hashtemp["ParentGuid"] = parentGuid;
                        hashtemp["Depth"] = 1;
                        // At levels 1 and 2 the starting code comes from the server, which is
                        // given the template, the parent and the level.
                        txtNo.Text = FacadeFor(hashtemp, "GetParentCode").ToString();
                        //在编号前添加"U"
                        string code = txtNo.Text.Trim();
                        string codeFirst = code.Substring(0, 1);
                        // Applies the same case-insensitive U prefix rule as the confirm handler.
                        if (!codeFirst.Equals("U", StringComparison.InvariantCultureIgnoreCase))
                        {
                            code = "U" + code;
                            txtNo.Text = code;
                        }

                        this.Text = this.Text + "--" + parentName + " 业务功能";
                    }
                    else
                    {
                        this.Text = parentName + "业务功能";
                        txtNo.Enabled = false;
                        ShowRowInformation();
                    }
                    break;
                case 2:
                    if (isAddNode)
                    {
                        txtNo.Enabled = true;
                        Hashtable hashtemp = new Hashtable();
                        hashtemp["MenuTemplateGuid"] = menuTemplateGuid;
                        hashtemp["ParentGuid"] = parentGuid;
                        hashtemp["Depth"] = 2;
                        txtNo.Text = FacadeFor(hashtemp, "GetParentCode").ToString();
                        //在编号前添加"U"
                        string code = txtNo.Text.Trim();
                        string codeFirst = code.Substring(0, 1);
                        if (!codeFirst.Equals("U", StringComparison.InvariantCultureIgnoreCase))
                        {
                            code = "U" + code;
                            txtNo.Text = code;
                        }
                        this.Text = this.Text + "--" + parentName + " 业务功能";
                    }
                    else
                    {
                        this.Text = parentName + "业务功能";
                        txtNo.Enabled = false;
                        ShowRowInformation();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Pressing Enter in the name box fills the help code from the name through GetHelpCode,
        /// replacing anything already typed there.
        /// </summary>
        void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtHelpCode.Text = GetHelpCode(txtName.Text);
                newNodeName = txtName.Text;
            }
        }
    }
}
