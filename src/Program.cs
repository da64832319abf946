/*
 * Copies the operator, database type, server address, right model and form parameters from the
 * application settings into the static operator record and a new main form, which then runs as the
 * application's message loop.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Windows.Forms;
using Romens.Common.PublicString;

namespace ERP.Win.TemplateDefination
{
    public static class Program
    {
        /// <summary>
        /// Signs in the operator named in App.config and opens the editor against its server.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(CreateMain(ConfigurationManager.AppSettings));
        }

        /// <summary>
        /// A key that is missing from settings gives null for that value.
        /// </summary>
        public static frmMain CreateMain(NameValueCollection settings)
        {
            OperatorInfo.UserGuid = settings["UserGuid"];
            OperatorInfo.DBType = settings["DBType"];
            frmMain main = new frmMain();
            main.FacadeURL = settings["FacadeURL"];
            main.RightModelGuid = settings["RightModelGuid"];
            main.FormParas = settings["FormParas"];
            return main;
        }
    }
}
