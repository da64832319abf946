/*
 * A WinForms dialog that adds or edits one item under a parent function module in a menu template
 * and sends the result to a remote facade. Load creates the accesser from the base form's facade
 * URL and link type. In add mode (IsAddNode true) it asks the server for a proposed code; in edit
 * mode it fills the controls from MenuRow. Confirm checks the name and code and adds a U prefix to
 * the code. It then either posts an insert request, or calls SaveCommon, which writes the controls
 * back into MenuRow and posts an update. Callers set the public fields before showing the dialog,
 * and DialogResult is OK only after a successful save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Romens.Common.PublicString;
using Romens.Common.Win;
using Romens.Common.Win.Controls;
using Romens.RCP.NET;

namespace ERP.Win.TemplateDefination
{
    public class frmTreeNodeFourthAdd : Romens.Common.Win.FormBase
    {
        /// <summary>
        /// Created in Load, so FacadeFor and every button handler depend on Load having run first.
        /// </summary>
        private Romens.RCP.NET.NetAccesser accesser = null;
        public string userGuid;
        public string MenuTemplateGuid = string.Empty;
        public string ParentGuid = string.Empty;//上级功能模块Guid
        public string parentName = string.Empty;//上级功能模块名称
        public bool IsAddNode = false;//控制是否新建
        public DataSet ds = null;
        /// <summary>
        /// Sent as "Guid" in the edit-mode update request to identify the item on the server.
        /// </summary>
        public string updateMenuTemplateGuid = string.Empty;
        /// <summary>
        /// Edit-mode row, shared with the caller: ShowRowInformation reads it and SaveCommon writes
        /// the edited values back into it before the server call.
        /// </summary>
        public System.Data.DataRow MenuRow = null;
        public System.Data.DataRow TemplateRow = null;

        private Romens.Common.Win.Controls.RmText txtHelpCode;
        private Romens.Common.Win.Controls.RmText txtProgramPath;
        private System.Windows.Forms.Button btnSelectExe;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private Romens.Common.Win.Controls.RmBoolean chkShow;
        private Romens.Common.Win.Controls.RmBoolean chkSystem;
        private Romens.Common.Win.Controls.RmText txtAddition;
        private System.Windows.Forms.Button btnSelectReport;
        private Romens.Common.Win.Controls.RmText txtNo;
        private Romens.Common.Win.Controls.RmText txtName;
        private Romens.Common.Win.Controls.RmInteger txtOrderIndex;
        private Romens.Common.Win.Controls.RmText txtReport;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The handlers are attached here after InitializeComponent, so each one is attached
        /// exactly once per form instance.
        /// </summary>
        public frmTreeNodeFourthAdd()
        {
            InitializeComponent();
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Load += new System.EventHandler(this.frmTreeNodeFourthAdd_Load);
            this.btnSelectExe.Click += new System.EventHandler(this.btnSelectExe_Click);
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            this.btnSelectReport.Click += new System.EventHandler(this.btnSelectReport_Click);
        }

        /// <summary>
        /// Turns txtReport into a disabled grid selector bound to the base form's facade URL and
        /// link type, so a report can only be picked through btnSelectReport. Load calls this
        /// before ShowRowInformation, so the control is set up when RefreshText runs.
        /// </summary>
        public void InitReportControl()
        {
            this.txtReport.DataSelectType = "ReportSelect";
            this.txtReport.Enabled = false;
            this.txtReport.FacadeURL = this.facadeURL;
            this.txtReport.LinkType = this.linkType;
            this.txtReport.Type = Romens.Common.Win.Controls.emTextBoxType.SelectGrid;
            this.txtReport.RefreshType = Romens.Common.Win.Controls.emRefreshType.QuoteValue;
        }

        /// <summary>
        /// Fetches the report list with the form parameters and shows it in a lookup with the GUID
        /// column hidden. It then copies the chosen row's GUID, code and name into txtReport.
        /// </summary>
        private void btnSelectReport_Click(object sender, EventArgs e)
        {
            Romens.Common.Win.Controls.frmLookup frmformlookup = new Romens.Common.Win.Controls.frmLookup();
            frmformlookup.LinkType = this.linkType;
            Hashtable para = new Hashtable();
            para["FormParm"] = formParas;
            DataSet reportData = this.FacadeFor(para, "GetReportData") as DataSet;

            frmformlookup.Text = "报表";
            frmformlookup.SelectTableInfo = reportData.Tables[0];
            frmformlookup.HiddenCols = "GUID";
            frmformlookup.ShowDialog();
            // Cols is empty when nothing was picked, and the report field then keeps its previous
            // value.
            if (frmformlookup.Cols.Count > 0)
            {
                try
                {
                    if (frmformlookup.Cols["GUID"] != null && frmformlookup.Cols["GUID"].Value != null)
                    {
                        this.txtReport.GUID = frmformlookup.Cols["GUID"].Value.ToString();
                        this.txtReport.Code = frmformlookup.Cols["报表编号"].Value.ToString();
                        this.txtReport.Name = frmformlookup.Cols["报表名称"].Value.ToString();
                        this.txtReport.Value = frmformlookup.Cols["报表名称"].Value.ToString();
                        // Only an empty name is filled from the report name, so a name already
                        // typed is kept.
                        if (txtName.Value.Length == 0)
                        {
                            txtName.Value = frmformlookup.Cols["报表名称"].Value.ToString();
                        }
                    }

                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
            }
            frmformlookup.Dispose();
        }

        /// <summary>
        /// Copies MenuRow into the controls for edit mode; each listed column must exist in the
        /// row.
        /// </summary>
        public void ShowRowInformation()
        {
            txtNo.Text = MenuRow["Code"].ToString();
            this.txtName.Text = MenuRow["Name"].ToString();
            this.txtHelpCode.Text = MenuRow["HelpCode"].ToString();
            this.txtOrderIndex.Text = MenuRow["OrderIndex"].ToString();
            // The flag may be stored as yes/no text, which SaveCommon writes for Oracle, or as a
            // value Convert.ToBoolean accepts, such as true or "False".
            if (MenuRow["IsVisible"].ToString().Equals("是"))
            {
                chkShow.Value = true;
            }
            else if (MenuRow["IsVisible"].ToString().Equals("否"))
            {
                chkShow.Value = false;
            }
            else
            {
                chkShow.Value = System.Convert.ToBoolean(MenuRow["IsVisible"]);
            }

            if (MenuRow["IsSystem"].ToString().Equals("是"))
            {
                chkSystem.Value = true;
            }
            else if (MenuRow["IsSystem"].ToString().Equals("否"))
            {
                chkSystem.Value = false;
            }
            else
            {
                chkSystem.Value = System.Convert.ToBoolean(MenuRow["IsSystem"]);
            }
            this.txtProgramPath.Value = MenuRow["ExePath"].ToString();
            this.txtAddition.Text = MenuRow["Notes"].ToString();

            // Only the stored report GUID is handed to the control, which resolves what it
            // displays.
            this.txtReport.RefreshText(MenuRow["ReportGuid"].ToString());
        }

        /// <summary>
        /// Every server call goes through here: operation name, current userGuid and a Hashtable of
        /// parameters, all posted to "TemplateDatabase". The return type depends on the operation:
        /// a code for GetParentCode, a bool-parsable value for the update, a List&lt;object&gt; for
        /// the insert and a DataSet for the report list.
        /// </summary>
        private object FacadeFor(object hash, string querytype)
        {
            return this.accesser.DoPostBack("TemplateDatabase", userGuid, querytype, hash);
        }

        private void frmTreeNodeFourthAdd_Load(object sender, System.EventArgs e)
        {
            this.accesser = new Romens.RCP.NET.NetAccesser(base.FacadeURL, base.LinkType);
            InitReportControl();
            if (IsAddNode)
            {
                this.txtNo.Enabled = true;
                Hashtable para = new Hashtable();
                para["MenuTemplateGuid"] = MenuTemplateGuid;
                para["ParentGuid"] = ParentGuid;
                // The depth value for this level of the tree, sent so the server can build a code
                // for a new child of ParentGuid.
                para["Depth"] = 3;
                this.txtNo.Text = FacadeFor(para, "GetParentCode").ToString();

                this.Text = parentName + " 业务功能";
            }
            else
            {
                // The code is fixed when editing, because SaveCommon neither writes Code into
                // MenuRow nor sends it in the update.
                this.txtNo.Enabled = false;
                this.Text = parentName + " 业务功能";

                ShowRowInformation();
            }

        }

        private void txtName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The help code is generated from the name only when Enter is pressed, so later edits
            // to the name leave it unchanged until Enter is pressed again.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.txtHelpCode.Text = GetHelpCode(this.txtName.Text);
            }
        }

        private void btnSelectExe_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dlgOpenExe = new System.Windows.Forms.OpenFileDialog();
            System.Windows.Forms.DialogResult result = dlgOpenExe.ShowDialog();

            // Cancelling the file dialog clears the path instead of keeping the earlier one.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this.txtProgramPath.Text = dlgOpenExe.FileName;
            }
            else
                this.txtProgramPath.Text = string.Empty;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Saves in edit mode. MenuRow is updated first, so the caller's row holds the new values
        /// even when the server then reports failure.
        /// </summary>
        public void SaveCommon()
        {
            MenuRow["Name"] = this.txtName.Text;
            MenuRow["HelpCode"] = this.txtHelpCode.Text;
            // Convert.ToInt32 parses the text, so "5" becomes 5.
            MenuRow["OrderIndex"] = Convert.ToInt32(this.txtOrderIndex.Text);

            // The DB type is lower-cased before comparing, so "Oracle" matches. Oracle rows store
            // the flags as yes/no text and other databases as booleans.
            if (OperatorInfo.DBType.ToLower() == "oracle")
            {
                MenuRow["IsSystem"] = chkSystem.Value ? "是" : "否";
                MenuRow["IsVisible"] = this.chkShow.Value ? "是" : "否";
            }
            else
            {
                MenuRow["IsSystem"] = chkSystem.Value;
                MenuRow["IsVisible"] = this.chkShow.Value;
            }

            MenuRow["Notes"] = this.txtAddition.Text;
            MenuRow["ExePath"] = this.txtProgramPath.Text;

            MenuRow["ReportGuid"] = this.txtReport.GUID;

            //修改功能列表子项
            Hashtable para = new Hashtable();
            para["Guid"] = this.updateMenuTemplateGuid;
            para["Name"] = this.txtName.Text;
            // The menu item's GUID comes from the row, not from a control.
            para["MenuGuid"] = MenuRow["MenuGuid"].ToString();
            para["HelpCode"] = this.txtHelpCode.Text;
            para["OrderIndex"] = Convert.ToInt32(this.txtOrderIndex.Text);
            // The request always sends IsVisible as a boolean whatever the DB type, and it does
            // not send IsSystem.
            para["IsVisible"] = this.chkShow.Value;
            para["Notes"] = this.txtAddition.Text;
            para["ExePath"] = this.txtProgramPath.Text;
            para["ReportGuid"] = this.txtReport.GUID;

            // The reply is turned into text and parsed with bool.Parse, so it must read as true or
            // false.
            bool rspReturn = bool.Parse(FacadeFor(para, "UpdateMenuTemplateDetailForOther").ToString());

            // On failure a busy message is shown and the dialog stays open, so the user can retry.
            if (!rspReturn)
            {
                MessageBox.Show("系统正忙，请稍候更新！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Runs both modes: it validates the fields, normalises the code, then inserts directly or
        /// delegates to SaveCommon.
        /// </summary>
        private void btnConfirm_Click(object sender, System.EventArgs e)
        {
            // The name is not trimmed before this check, so a name of only spaces passes, unlike
            // the code below.
            if (null == this.txtName.Text || this.txtName.Text == "")
            {
                MessageBox.Show("项目名称不能为空，请输入名称！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (null == this.txtNo.Text || this.txtNo.Text.Trim() == "")
            {
                MessageBox.Show("编号不能为空，请输入编号！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string code = this.txtNo.Text.Trim();
            // The empty-code case has already returned above. Any code not starting with U or u
            // gets an upper-case U in front, so "012" becomes "U012" and "u012" is kept as it is.
            // The trimmed, prefixed text is written back to txtNo, which is what gets saved.
            string codeFirst = code.Substring(0, 1);
            if (!codeFirst.Equals("U", StringComparison.InvariantCultureIgnoreCase))
            {
                code = "U" + code;
            }
            this.txtNo.Text = code;

            // Add mode sends the full item, including the normalised code, the parent and template
            // GUIDs and the form parameters.
            if (IsAddNode)
            {
                string outMsg = string.Empty;
                Hashtable para = new Hashtable();
                para["ParentGuid"] = ParentGuid;
                para["Code"] = this.txtNo.Text;
                para["Name"] = this.txtName.Text;
                para["HelpCode"] = this.txtHelpCode.Text;
                para["OrderIndex"] = Convert.ToInt32(this.txtOrderIndex.Text);
                para["IsVisible"] = this.chkShow.Value;
                para["Notes"] = this.txtAddition.Text;
                para["MenuTemplateGuid"] = MenuTemplateGuid;
                para["formParms"] = formParas;
                para["ExePath"] = this.txtProgramPath.Text;
                para["ReportGuid"] = this.txtReport.GUID;

                // The reply is a list whose first item is the success flag and whose second is a
                // message shown on failure.
                List<object> rspReturn = FacadeFor(para, "InsertMenuSubFunctionBottom") as List<object>;

                bool isOk = bool.Parse(rspReturn[0].ToString());
                outMsg = rspReturn[1].ToString();
                // On failure the server message is shown and the dialog stays open without a
                // result.
                if (!isOk)
                {
                    MessageBox.Show("系统执行发生异常：" + outMsg + ",请重试!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
            {
                // In edit mode SaveCommon both saves and closes the dialog.
                SaveCommon();
            }
        }

        #region---窗口控件和定义
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, and the base form is
            // disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtHelpCode = new Romens.Common.Win.Controls.RmText();
            this.txtProgramPath = new Romens.Common.Win.Controls.RmText();
            this.btnSelectExe = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkShow = new Romens.Common.Win.Controls.RmBoolean();
            this.chkSystem = new Romens.Common.Win.Controls.RmBoolean();
            this.txtAddition = new Romens.Common.Win.Controls.RmText();
            this.btnSelectReport = new System.Windows.Forms.Button();
            this.txtNo = new Romens.Common.Win.Controls.RmText();
            this.txtName = new Romens.Common.Win.Controls.RmText();
            this.txtOrderIndex = new Romens.Common.Win.Controls.RmInteger();
            this.txtReport = new Romens.Common.Win.Controls.RmText();
            this.SuspendLayout();
            // 
            // txtHelpCode
            // 
            this.txtHelpCode.AimField = "";
            this.txtHelpCode.AttachInfo = "";
            this.txtHelpCode.AttachWhere = "";
            this.txtHelpCode.AutoTab = true;
            this.txtHelpCode.Caption = "助记码";
            this.txtHelpCode.CaptionWidth = 60;
            this.txtHelpCode.Code = "";
            this.txtHelpCode.CtrlObject = null;
            this.txtHelpCode.DataSelectType = "";
            this.txtHelpCode.DefaultValue = "";
            this.txtHelpCode.FacadeURL = "";
            this.txtHelpCode.FieldName = "";
            this.txtHelpCode.GUID = "";
            this.txtHelpCode.HideCols = "";
            this.txtHelpCode.IsMust = false;
            this.txtHelpCode.IsSpaceAllSelect = false;
            this.txtHelpCode.LinkType = Romens.RCP.NET.emLinkType.External;
            this.txtHelpCode.Location = new System.Drawing.Point(12, 55);
            this.txtHelpCode.MaxLength = 32767;
            this.txtHelpCode.Multiline = false;
            this.txtHelpCode.Name = "txtHelpCode";
            this.txtHelpCode.NetInfo = "";
            this.txtHelpCode.OriGuid = "";
            this.txtHelpCode.OriValue = "";
            this.txtHelpCode.QuoteColumns = "";
            this.txtHelpCode.QuoteValues = "";
            this.txtHelpCode.RefreshType = Romens.Common.Win.Controls.emRefreshType.None;
            this.txtHelpCode.Relation = "";
            this.txtHelpCode.SelectCode = "";
            this.txtHelpCode.SelectGuid = "";
            this.txtHelpCode.SelectName = "";
            this.txtHelpCode.SelectOther = "";
            this.txtHelpCode.SelectValueOther = "";
            this.txtHelpCode.Size = new System.Drawing.Size(189, 21);
            this.txtHelpCode.SysDate = new System.DateTime(((long)(0)));
            this.txtHelpCode.TabIndex = 3;
            this.txtHelpCode.TextBoxEnabled = true;
            this.txtHelpCode.Type = Romens.Common.Win.Controls.emTextBoxType.String;
            this.txtHelpCode.Value = "";
            // 
            // txtProgramPath
            // 
            this.txtProgramPath.AimField = "";
            this.txtProgramPath.AttachInfo = "";
            this.txtProgramPath.AttachWhere = "";
            this.txtProgramPath.AutoTab = true;
            this.txtProgramPath.Caption = "程序路径";
            this.txtProgramPath.CaptionWidth = 60;
            this.txtProgramPath.Code = "";
            this.txtProgramPath.CtrlObject = null;
            this.txtProgramPath.DataSelectType = "";
            this.txtProgramPath.DefaultValue = "";
            this.txtProgramPath.FacadeURL = "";
            this.txtProgramPath.FieldName = "";
            this.txtProgramPath.GUID = "";
            this.txtProgramPath.HideCols = "";
            this.txtProgramPath.IsMust = false;
            this.txtProgramPath.IsSpaceAllSelect = false;
            this.txtProgramPath.LinkType = Romens.RCP.NET.emLinkType.External;
            this.txtProgramPath.Location = new System.Drawing.Point(12, 124);
            this.txtProgramPath.MaxLength = 32767;
            this.txtProgramPath.Multiline = false;
            this.txtProgramPath.Name = "txtProgramPath";
            this.txtProgramPath.NetInfo = "";
            this.txtProgramPath.OriGuid = "";
            this.txtProgramPath.OriValue = "";
            this.txtProgramPath.QuoteColumns = "";
            this.txtProgramPath.QuoteValues = "";
            this.txtProgramPath.RefreshType = Romens.Common.Win.Controls.emRefreshType.None;
            this.txtProgramPath.Relation = "";
            this.txtProgramPath.SelectCode = "";
            this.txtProgramPath.SelectGuid = "";
            this.txtProgramPath.SelectName = "";
            this.txtProgramPath.SelectOther = "";
            this.txtProgramPath.SelectValueOther = "";
            this.txtProgramPath.Size = new System.Drawing.Size(374, 21);
            this.txtProgramPath.SysDate = new System.DateTime(((long)(0)));
            this.txtProgramPath.TabIndex = 7;
            this.txtProgramPath.TextBoxEnabled = true;
            this.txtProgramPath.Type = Romens.Common.Win.Controls.emTextBoxType.String;
            this.txtProgramPath.Value = "";
            // 
            // btnSelectExe
            // 
            this.btnSelectExe.Location = new System.Drawing.Point(399, 122);
            this.btnSelectExe.Name = "btnSelectExe";
            this.btnSelectExe.Size = new System.Drawing.Size(50, 23);
            this.btnSelectExe.TabIndex = 8;
            this.btnSelectExe.Text = ">>";
            this.btnSelectExe.UseVisualStyleBackColor = true;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(283, 315);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 8;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(374, 314);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // chkShow
            // 
            this.chkShow.AimField = "";
            this.chkShow.Caption = "是否可见";
            this.chkShow.CaptionWidth = 60;
            this.chkShow.CtrlObject = null;
            this.chkShow.DefaultValue = "";
            this.chkShow.FacadeURL = "";
            this.chkShow.FieldName = "";
            this.chkShow.IsMust = false;
            this.chkShow.LinkType = Romens.RCP.NET.emLinkType.External;
            this.chkShow.Location = new System.Drawing.Point(12, 95);
            this.chkShow.Name = "chkShow";
            this.chkShow.NetInfo = "";
            this.chkShow.Relation = "";
            this.chkShow.Size = new System.Drawing.Size(189, 20);
            this.chkShow.SysDate = new System.DateTime(((long)(0)));
            this.chkShow.TabIndex = 5;
            this.chkShow.TextBoxEnabled = true;
            this.chkShow.Value = false;
            // 
            // chkSystem
            // 
            this.chkSystem.AimField = "";
            this.chkSystem.Caption = "是否系统";
            this.chkSystem.CaptionWidth = 60;
            this.chkSystem.CtrlObject = null;
            this.chkSystem.DefaultValue = "";
            this.chkSystem.Enabled = false;
            this.chkSystem.FacadeURL = "";
            this.chkSystem.FieldName = "";
            this.chkSystem.IsMust = false;
            this.chkSystem.LinkType = Romens.RCP.NET.emLinkType.External;
            this.chkSystem.Location = new System.Drawing.Point(207, 95);
            this.chkSystem.Name = "chkSystem";
            this.chkSystem.NetInfo = "";
            this.chkSystem.Relation = "";
            this.chkSystem.Size = new System.Drawing.Size(242, 20);
            this.chkSystem.SysDate = new System.DateTime(((long)(0)));
            this.chkSystem.TabIndex = 6;
            this.chkSystem.TextBoxEnabled = true;
            this.chkSystem.Value = false;
            // 
            // txtAddition
            // 
            this.txtAddition.AimField = "";
            this.txtAddition.AttachInfo = "";
            this.txtAddition.AttachWhere = "";
            this.txtAddition.AutoTab = true;
            this.txtAddition.Caption = "备注";
            this.txtAddition.CaptionWidth = 60;
            this.txtAddition.Code = "";
            this.txtAddition.CtrlObject = null;
            this.txtAddition.DataSelectType = "";
            this.txtAddition.DefaultValue = "";
            this.txtAddition.FacadeURL = "";
            this.txtAddition.FieldName = "";
            this.txtAddition.GUID = "";
            this.txtAddition.HideCols = "";
            this.txtAddition.IsMust = false;
            this.txtAddition.IsSpaceAllSelect = false;
            this.txtAddition.LinkType = Romens.RCP.NET.emLinkType.External;
            this.txtAddition.Location = new System.Drawing.Point(12, 211);
            this.txtAddition.MaxLength = 32767;
            this.txtAddition.Multiline = true;
            this.txtAddition.Name = "txtAddition";
            this.txtAddition.NetInfo = "";
            this.txtAddition.OriGuid = "";
            this.txtAddition.OriValue = "";
            this.txtAddition.QuoteColumns = "";
            this.txtAddition.QuoteValues = "";
            this.txtAddition.RefreshType = Romens.Common.Win.Controls.emRefreshType.None;
            this.txtAddition.Relation = "";
            this.txtAddition.SelectCode = "";
            this.txtAddition.SelectGuid = "";
            this.txtAddition.SelectName = "";
            this.txtAddition.SelectOther = "";
            this.txtAddition.SelectValueOther = "";
            this.txtAddition.Size = new System.Drawing.Size(437, 84);
            this.txtAddition.SysDate = new System.DateTime(((long)(0)));
            this.txtAddition.TabIndex = 11;
            this.txtAddition.TextBoxEnabled = true;
            this.txtAddition.Type = Romens.Common.Win.Controls.emTextBoxType.String;
            this.txtAddition.Value = "";
            // 
            // btnSelectReport
            // 
            this.btnSelectReport.Location = new System.Drawing.Point(399, 167);
            this.btnSelectReport.Name = "btnSelectReport";
            this.btnSelectReport.Size = new System.Drawing.Size(50, 23);
            this.btnSelectReport.TabIndex = 10;
            this.btnSelectReport.Text = ">>";
            this.btnSelectReport.UseVisualStyleBackColor = true;
            // 
            // txtNo
            // 
            this.txtNo.AimField = "";
            this.txtNo.AttachInfo = "";
            this.txtNo.AttachWhere = "";
            this.txtNo.AutoTab = true;
            this.txtNo.Caption = "编号:";
            this.txtNo.CaptionWidth = 57;
            this.txtNo.Code = "";
            this.txtNo.CtrlObject = null;
            this.txtNo.DataSelectType = "";
            this.txtNo.DefaultValue = "";
            this.txtNo.FacadeURL = "";
            this.txtNo.FieldName = "";
            this.txtNo.GUID = "";
            this.txtNo.HideCols = "";
            this.txtNo.IsMust = false;
            this.txtNo.IsSpaceAllSelect = false;
            this.txtNo.LinkType = Romens.RCP.NET.emLinkType.External;
            this.txtNo.Location = new System.Drawing.Point(16, 10);
            this.txtNo.MaxLength = 32767;
            this.txtNo.Multiline = false;
            this.txtNo.Name = "txtNo";
            this.txtNo.NetInfo = "";
            this.txtNo.OriGuid = "";
            this.txtNo.OriValue = "";
            this.txtNo.QuoteColumns = "";
            this.txtNo.QuoteValues = "";
            this.txtNo.RefreshType = Romens.Common.Win.Controls.emRefreshType.None;
            this.txtNo.Relation = "";
            this.txtNo.SelectCode = "";
            this.txtNo.SelectGuid = "";
            this.txtNo.SelectName = "";
            this.txtNo.SelectOther = "";
            this.txtNo.SelectValueOther = "";
            this.txtNo.Size = new System.Drawing.Size(184, 22);
            this.txtNo.SysDate = new System.DateTime(((long)(0)));
            this.txtNo.TabIndex = 1;
            this.txtNo.TextBoxEnabled = true;
            this.txtNo.Type = Romens.Common.Win.Controls.emTextBoxType.String;
            this.txtNo.Value = "";
            // 
            // txtName
            // 
            this.txtName.AimField = "";
            this.txtName.AttachInfo = "";
            this.txtName.AttachWhere = "";
            this.txtName.AutoTab = true;
            this.txtName.Caption = "项目名称:";
            this.txtName.CaptionWidth = 60;
            this.txtName.Code = "";
            this.txtName.CtrlObject = null;
            this.txtName.DataSelectType = "";
            this.txtName.DefaultValue = "";
            this.txtName.FacadeURL = "";
            this.txtName.FieldName = "";
            this.txtName.GUID = "";
            this.txtName.HideCols = "";
            this.txtName.IsMust = false;
            this.txtName.IsSpaceAllSelect = false;
            this.txtName.LinkType = Romens.RCP.NET.emLinkType.External;
            this.txtName.Location = new System.Drawing.Point(209, 10);
            this.txtName.MaxLength = 32767;
            this.txtName.Multiline = false;
            this.txtName.Name = "txtName";
            this.txtName.NetInfo = "";
            this.txtName.OriGuid = "";
            this.txtName.OriValue = "";
            this.txtName.QuoteColumns = "";
            this.txtName.QuoteValues = "";
            this.txtName.RefreshType = Romens.Common.Win.Controls.emRefreshType.None;
            this.txtName.Relation = "";
            this.txtName.SelectCode = "";
            this.txtName.SelectGuid = "";
            this.txtName.SelectName = "";
            this.txtName.SelectOther = "";
            this.txtName.SelectValueOther = "";
            this.txtName.Size = new System.Drawing.Size(239, 21);
            this.txtName.SysDate = new System.DateTime(((long)(0)));
            this.txtName.TabIndex = 2;
            this.txtName.TextBoxEnabled = true;
            this.txtName.Type = Romens.Common.Win.Controls.emTextBoxType.String;
            this.txtName.Value = "";
            // 
            // txtOrderIndex
            // 
            this.txtOrderIndex.AimField = "";
            this.txtOrderIndex.Caption = "项目顺序:";
            this.txtOrderIndex.CaptionWidth = 60;
            this.txtOrderIndex.CtrlObject = null;
            this.txtOrderIndex.DefaultValue = "";
            this.txtOrderIndex.FacadeURL = "";
            this.txtOrderIndex.FieldName = "";
            this.txtOrderIndex.IsMust = false;
            this.txtOrderIndex.LinkType = Romens.RCP.NET.emLinkType.External;
            this.txtOrderIndex.Location = new System.Drawing.Point(207, 55);
            this.txtOrderIndex.MaxValue = int.MaxValue;
            this.txtOrderIndex.MinValue = -2147483647;
            this.txtOrderIndex.Name = "txtOrderIndex";
            this.txtOrderIndex.NetInfo = "";
            this.txtOrderIndex.Relation = "";
            this.txtOrderIndex.Size = new System.Drawing.Size(240, 27);
            this.txtOrderIndex.SysDate = new System.DateTime(((long)(0)));
            this.txtOrderIndex.TabIndex = 4;
            this.txtOrderIndex.TextBoxEnabled = true;
            this.txtOrderIndex.Value = 0;
            // 
            // txtReport
            // 
            this.txtReport.AimField = "";
            this.txtReport.AttachInfo = "";
            this.txtReport.AttachWhere = "";
            this.txtReport.AutoTab = true;
            this.txtReport.Caption = "报表名称:";
            this.txtReport.CaptionWidth = 60;
            this.txtReport.Code = "";
            this.txtReport.CtrlObject = null;
            this.txtReport.DataSelectType = "";
            this.txtReport.DefaultValue = "";
            this.txtReport.FacadeURL = "";
            this.txtReport.FieldName = "";
            this.txtReport.GUID = "";
            this.txtReport.HideCols = "";
            this.txtReport.IsMust = false;
            this.txtReport.IsSpaceAllSelect = false;
            this.txtReport.LinkType = Romens.RCP.NET.emLinkType.External;
            this.txtReport.Location = new System.Drawing.Point(13, 167);
            this.txtReport.MaxLength = 32767;
            this.txtReport.Multiline = false;
            this.txtReport.Name = "txtReport";
            this.txtReport.NetInfo = "";
            this.txtReport.OriGuid = "";
            this.txtReport.OriValue = "";
            this.txtReport.QuoteColumns = "";
            this.txtReport.QuoteValues = "";
            this.txtReport.RefreshType = Romens.Common.Win.Controls.emRefreshType.None;
            this.txtReport.Relation = "";
            this.txtReport.SelectCode = "";
            this.txtReport.SelectGuid = "";
            this.txtReport.SelectName = "";
            this.txtReport.SelectOther = "";
            this.txtReport.SelectValueOther = "";
            this.txtReport.Size = new System.Drawing.Size(373, 28);
            this.txtReport.SysDate = new System.DateTime(((long)(0)));
            this.txtReport.TabIndex = 9;
            this.txtReport.TextBoxEnabled = true;
            this.txtReport.Type = Romens.Common.Win.Controls.emTextBoxType.String;
            this.txtReport.Value = "";
            // 
            // frmTreeNodeFourthAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(461, 345);
            this.Controls.Add(this.txtReport);
            this.Controls.Add(this.txtOrderIndex);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtNo);
            this.Controls.Add(this.btnSelectReport);
            this.Controls.Add(this.txtAddition);
            this.Controls.Add(this.chkSystem);
            this.Controls.Add(this.chkShow);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnSelectExe);
            this.Controls.Add(this.txtProgramPath);
            this.Controls.Add(this.txtHelpCode);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTreeNodeFourthAdd";
            this.ShowIcon = false;
            this.Text = "新建项目";
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
