/*
 * Asks for a template name and calls the server's InsertMenuTemplate to create the template. The
 * form closes with OK only when the server reports success. The caller sets userGuid, which is
 * sent as the user of the call instead of the signed-in operator. After an OK result the caller
 * can read IsAdd and templateNameAdd.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Romens.Common.Win;
using Romens.Common.Win.Controls;
using Romens.RCP.NET;

namespace ERP.Win.TemplateDefination
{
    /// <summary>
    /// 新增模板: asks for a name; the server creates the template with the standard entries.
    /// </summary>
    public class frmTemplateAdd : FormBase
    {
        public string userGuid;
        public bool IsAdd = false;
        public string templateNameAdd = string.Empty;
        private RmText txtName = new RmText();
        private Button btnConfirm = new Button();
        private Button btnCancel = new Button();

        public frmTemplateAdd()
        {
            this.Text = "新增模板";
            this.ShowIcon = false;
            this.ClientSize = new System.Drawing.Size(320, 80);
            this.txtName.Caption = "模板名称";
            this.txtName.CaptionWidth = 60;
            this.txtName.SetBounds(12, 12, 296, 22);
            this.btnConfirm.Text = "确定";
            this.btnConfirm.SetBounds(152, 46, 75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.SetBounds(233, 46, 75, 23);
            this.Controls.AddRange(new Control[] { txtName, btnConfirm, btnCancel });
            this.btnConfirm.Click += new EventHandler(btnConfirm_Click);
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // The trimmed name is the one both checked and sent, so leading and trailing spaces
            // never reach the server.
            string name = txtName.Text.Trim();
            if (name == "")
            {
                MessageBox.Show("模板名称不能为空，请输入名称！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Hashtable hash = new Hashtable();
            hash["Name"] = name;
            // The answer is read as a list. The text of the first item must parse as a bool, and
            // when it is false the second item is the message shown to the user.
            List<object> re = new NetAccesser(FacadeURL, LinkType).DoPostBack("TemplateDatabase", userGuid, "InsertMenuTemplate", hash) as List<object>;
            if (!bool.Parse(re[0].ToString()))
            {
                MessageBox.Show(re[1].ToString(), "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IsAdd = true;
            templateNameAdd = name;
            // Setting DialogResult closes the form when it is shown modally. After a refusal the
            // form stays open, so the name can be corrected and tried again.
            this.DialogResult = DialogResult.OK;
        }
    }
}
