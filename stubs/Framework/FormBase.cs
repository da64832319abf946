// Stand-in for the framework's base form: the settings every module form carries, the right
// look-up, messages and the help code (pinyin initials).
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Romens.Common.PublicString;
using Romens.RCP.NET;

namespace Romens.Common.Win
{
    public class FormBase : Form
    {
        protected string facadeURL = string.Empty;
        protected emLinkType linkType = emLinkType.Auto;
        protected string formParas = string.Empty;
        protected string rightModelGuid = string.Empty;

        public string FacadeURL { get { return facadeURL; } set { facadeURL = value; } }
        public emLinkType LinkType { get { return linkType; } set { linkType = value; } }
        public string FormParas { get { return formParas; } set { formParas = value; } }
        public string RightModelGuid { get { return rightModelGuid; } set { rightModelGuid = value; } }

        /// <summary>
        /// Mono stacks the X windows in the order the controls were created, not in their z-order, so a
        /// docked tool strip would hide the controls laid over it. Raising them in z-order fixes that.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            Control[] controls = new Control[Controls.Count];
            Controls.CopyTo(controls, 0);
            for (int i = controls.Length - 1; i >= 0; i--)
                controls[i].BringToFront();
            base.OnShown(e);
        }

        /// <summary>The signed-in operator's value of a right, or DBNull when none is stored.</summary>
        public object GetRightValue(string rightModelGuid, string rightName)
        {
            Hashtable hash = new Hashtable();
            hash["RightModelGuid"] = rightModelGuid;
            hash["RightName"] = rightName;
            return new NetAccesser(facadeURL, linkType).DoPostBack("Popedom", OperatorInfo.UserGuid, "GetRightValue", hash);
        }

        public void ShowMessage(string text)
        {
            MessageBox.Show(text, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        // First GB2312 code of each initial's syllables, in the order of InitialLetters.
        private static readonly int[] InitialStarts = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7,
            0xBFA6, 0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
        private const string InitialLetters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>The help code: upper-case pinyin initials of the Chinese characters, letters and digits kept.</summary>
        public string GetHelpCode(string name)
        {
            Encoding gb2312 = Encoding.GetEncoding("GB2312");
            StringBuilder code = new StringBuilder();
            foreach (char c in name)
            {
                if (char.IsLetterOrDigit(c) && c < 128)
                {
                    code.Append(char.ToUpper(c));
                    continue;
                }
                byte[] bytes = gb2312.GetBytes(c.ToString());
                if (bytes.Length < 2)
                    continue;
                int value = bytes[0] * 256 + bytes[1];
                for (int i = InitialLetters.Length - 1; i >= 0; i--)
                {
                    if (value >= InitialStarts[i] && value < InitialStarts[i + 1])
                    {
                        code.Append(InitialLetters[i]);
                        break;
                    }
                }
            }
            return code.ToString();
        }
    }
}
