namespace ERP.Win.TemplateDefination
{
    partial class frmTreeNodeFirstSecondThridAdd
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkShow = new Romens.Common.Win.Controls.RmBoolean();
            this.chkSystem = new Romens.Common.Win.Controls.RmBoolean();
            this.txtAddition = new Romens.Common.Win.Controls.RmText();
            this.txtNo = new Romens.Common.Win.Controls.RmText();
            this.txtName = new Romens.Common.Win.Controls.RmText();
            this.txtHelpCode = new Romens.Common.Win.Controls.RmText();
            this.txtOrderIndex = new Romens.Common.Win.Controls.RmInteger();
            this.SuspendLayout();
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(254, 226);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 6;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(346, 226);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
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
            this.chkShow.LinkType = default(Romens.RCP.NET.emLinkType);
            this.chkShow.Location = new System.Drawing.Point(12, 90);
            this.chkShow.Name = "chkShow";
            this.chkShow.NetInfo = "";
            this.chkShow.Relation = "";
            this.chkShow.Size = new System.Drawing.Size(192, 20);
            this.chkShow.SysDate = new System.DateTime(0L);
            this.chkShow.TabIndex = 4;
            this.chkShow.TextBoxEnabled = true;
            this.chkShow.Value = true;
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
            this.chkSystem.LinkType = default(Romens.RCP.NET.emLinkType);
            this.chkSystem.Location = new System.Drawing.Point(219, 90);
            this.chkSystem.Name = "chkSystem";
            this.chkSystem.NetInfo = "";
            this.chkSystem.Relation = "";
            this.chkSystem.Size = new System.Drawing.Size(202, 20);
            this.chkSystem.SysDate = new System.DateTime(0L);
            this.chkSystem.TabIndex = 8;
            this.chkSystem.TextBoxEnabled = true;
            this.chkSystem.Value = false;
            // 
            // txtAddition
            // 
            this.txtAddition.AimField = "";
            this.txtAddition.AttachInfo = "";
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
            this.txtAddition.LinkType = default(Romens.RCP.NET.emLinkType);
            this.txtAddition.Location = new System.Drawing.Point(12, 128);
            this.txtAddition.MaxLength = 32767;
            this.txtAddition.Multiline = true;
            this.txtAddition.Name = "txtAddition";
            this.txtAddition.NetInfo = "";
            this.txtAddition.OriGuid = "";
            this.txtAddition.OriValue = "";
            this.txtAddition.QuoteColumns = "";
            this.txtAddition.QuoteValues = "";
            this.txtAddition.RefreshType = default(Romens.Common.Win.Controls.emRefreshType);
            this.txtAddition.Relation = "";
            this.txtAddition.SelectCode = "";
            this.txtAddition.SelectGuid = "";
            this.txtAddition.SelectName = "";
            this.txtAddition.SelectOther = "";
            this.txtAddition.SelectValueOther = "";
            this.txtAddition.Size = new System.Drawing.Size(409, 86);
            this.txtAddition.SysDate = new System.DateTime(0L);
            this.txtAddition.TabIndex = 5;
            this.txtAddition.TextBoxEnabled = true;
            this.txtAddition.Type = default(Romens.Common.Win.Controls.emTextBoxType);
            this.txtAddition.Value = "";
            // 
            // txtNo
            // 
            this.txtNo.AimField = "";
            this.txtNo.AttachInfo = "";
            this.txtNo.AutoTab = true;
            this.txtNo.Caption = "编号:";
            this.txtNo.CaptionWidth = 60;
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
            this.txtNo.LinkType = default(Romens.RCP.NET.emLinkType);
            this.txtNo.Location = new System.Drawing.Point(11, 13);
            this.txtNo.MaxLength = 32767;
            this.txtNo.Multiline = false;
            this.txtNo.Name = "txtNo";
            this.txtNo.NetInfo = "";
            this.txtNo.OriGuid = "";
            this.txtNo.OriValue = "";
            this.txtNo.QuoteColumns = "";
            this.txtNo.QuoteValues = "";
            this.txtNo.RefreshType = default(Romens.Common.Win.Controls.emRefreshType);
            this.txtNo.Relation = "";
            this.txtNo.SelectCode = "";
            this.txtNo.SelectGuid = "";
            this.txtNo.SelectName = "";
            this.txtNo.SelectOther = "";
            this.txtNo.SelectValueOther = "";
            this.txtNo.Size = new System.Drawing.Size(192, 19);
            this.txtNo.SysDate = new System.DateTime(0L);
            this.txtNo.TabIndex = 9;
            this.txtNo.TextBoxEnabled = true;
            this.txtNo.Type = default(Romens.Common.Win.Controls.emTextBoxType);
            this.txtNo.Value = "";
            // 
            // txtName
            // 
            this.txtName.AimField = "";
            this.txtName.AttachInfo = "";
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
            this.txtName.LinkType = default(Romens.RCP.NET.emLinkType);
            this.txtName.Location = new System.Drawing.Point(210, 12);
            this.txtName.MaxLength = 32767;
            this.txtName.Multiline = false;
            this.txtName.Name = "txtName";
            this.txtName.NetInfo = "";
            this.txtName.OriGuid = "";
            this.txtName.OriValue = "";
            this.txtName.QuoteColumns = "";
            this.txtName.QuoteValues = "";
            this.txtName.RefreshType = default(Romens.Common.Win.Controls.emRefreshType);
            this.txtName.Relation = "";
            this.txtName.SelectCode = "";
            this.txtName.SelectGuid = "";
            this.txtName.SelectName = "";
            this.txtName.SelectOther = "";
            this.txtName.SelectValueOther = "";
            this.txtName.Size = new System.Drawing.Size(211, 25);
            this.txtName.SysDate = new System.DateTime(0L);
            this.txtName.TabIndex = 10;
            this.txtName.TextBoxEnabled = true;
            this.txtName.Type = default(Romens.Common.Win.Controls.emTextBoxType);
            this.txtName.Value = "";
            // 
            // txtHelpCode
            // 
            this.txtHelpCode.AimField = "";
            this.txtHelpCode.AttachInfo = "";
            this.txtHelpCode.AutoTab = true;
            this.txtHelpCode.Caption = "助记码:";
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
            this.txtHelpCode.LinkType = default(Romens.RCP.NET.emLinkType);
            this.txtHelpCode.Location = new System.Drawing.Point(11, 52);
            this.txtHelpCode.MaxLength = 32767;
            this.txtHelpCode.Multiline = false;
            this.txtHelpCode.Name = "txtHelpCode";
            this.txtHelpCode.NetInfo = "";
            this.txtHelpCode.OriGuid = "";
            this.txtHelpCode.OriValue = "";
            this.txtHelpCode.QuoteColumns = "";
            this.txtHelpCode.QuoteValues = "";
            this.txtHelpCode.RefreshType = default(Romens.Common.Win.Controls.emRefreshType);
            this.txtHelpCode.Relation = "";
            this.txtHelpCode.SelectCode = "";
            this.txtHelpCode.SelectGuid = "";
            this.txtHelpCode.SelectName = "";
            this.txtHelpCode.SelectOther = "";
            this.txtHelpCode.SelectValueOther = "";
            this.txtHelpCode.Size = new System.Drawing.Size(191, 32);
            this.txtHelpCode.SysDate = new System.DateTime(0L);
            this.txtHelpCode.TabIndex = 11;
            this.txtHelpCode.TextBoxEnabled = true;
            this.txtHelpCode.Type = default(Romens.Common.Win.Controls.emTextBoxType);
            this.txtHelpCode.Value = "";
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
            this.txtOrderIndex.LinkType = default(Romens.RCP.NET.emLinkType);
            this.txtOrderIndex.Location = new System.Drawing.Point(208, 52);
            this.txtOrderIndex.MaxValue = int.MaxValue;
            this.txtOrderIndex.MinValue = -2147483647;
            this.txtOrderIndex.Name = "txtOrderIndex";
            this.txtOrderIndex.NetInfo = "";
            this.txtOrderIndex.Relation = "";
            this.txtOrderIndex.Size = new System.Drawing.Size(209, 31);
            this.txtOrderIndex.SysDate = new System.DateTime(0L);
            this.txtOrderIndex.TabIndex = 12;
            this.txtOrderIndex.TextBoxEnabled = true;
            this.txtOrderIndex.Value = 0;
            // 
            // frmTreeNodeFirstSecondThridAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(435, 262);
            this.Controls.Add(this.txtOrderIndex);
            this.Controls.Add(this.txtHelpCode);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtNo);
            this.Controls.Add(this.txtAddition);
            this.Controls.Add(this.chkSystem);
            this.Controls.Add(this.chkShow);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTreeNodeFirstSecondThridAdd";
            this.ShowIcon = false;
            this.Text = "新建项目";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private Romens.Common.Win.Controls.RmBoolean chkShow;
        private Romens.Common.Win.Controls.RmBoolean chkSystem;
        private Romens.Common.Win.Controls.RmText txtAddition;
        private Romens.Common.Win.Controls.RmText txtNo;
        private Romens.Common.Win.Controls.RmText txtName;
        private Romens.Common.Win.Controls.RmText txtHelpCode;
        private Romens.Common.Win.Controls.RmInteger txtOrderIndex;
    }
}
