using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ERP.Win.TemplateDefination;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the forms on one UI thread against the stand-in server on loopback, with fresh sample
    /// data for each test. Each modal window that opens is handed to the next of the given dialogs.
    /// </summary>
    public static class Ui
    {
        public const string Url = "http://127.0.0.1:18732/";
        private static readonly TemplateServer.Database database = new TemplateServer.Database("Host=127.0.0.1;Username=erp;Password=erp;Database=erp");
        private static Control marshal;
        private static Queue<Action<Form>> dialogs = new Queue<Action<Form>>();
        private static Exception failure;
        private static readonly HashSet<Form> seen = new HashSet<Form>();
        public static readonly List<string> Messages = new List<string>();

        private static void Start()
        {
            TemplateServer.Server.Start(Url, "Host=127.0.0.1;Username=erp;Password=erp;Database=erp");
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                marshal = new Control();
                IntPtr handle = marshal.Handle;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += delegate { Answer(); };
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        /// <summary>Loads the sample data again and closes what the last test left open.</summary>
        public static void Reset()
        {
            if (marshal == null)
                Start();
            database.Reset("schema.sql");
            Run(() =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    form.Dispose();
            });
            Messages.Clear();
        }

        /// <summary>Runs the action on the UI thread; each modal window it opens goes to the next dialog.</summary>
        public static void Run(Action action, params Action<Form>[] answers)
        {
            dialogs = new Queue<Action<Form>>(answers);
            Exception error = null;
            marshal.Invoke((MethodInvoker)delegate
            {
                try { action(); }
                catch (Exception e) { error = e; }
            });
            error = error ?? failure;
            failure = null;
            if (error != null)
                throw new Exception("UI action failed", error);
            Assert.True(dialogs.Count == 0, dialogs.Count + " expected dialog(s) did not open; messages: " + string.Join(" | ", Messages));
        }

        public static T Run<T>(Func<T> func)
        {
            T result = default(T);
            Run(() => { result = func(); });
            return result;
        }

        private static void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal || !form.Visible || !seen.Add(form))
                    continue;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                    Messages.Add((string)text.GetValue(form));
                Action<Form> answer = dialogs.Count > 0 ? dialogs.Dequeue() : Close(DialogResult.Cancel);
                form.BeginInvoke((MethodInvoker)delegate
                {
                    try { answer(form); }
                    catch (Exception e) { failure = failure ?? e; form.Close(); }
                });
            }
        }

        /// <summary>A dialog answer that closes the window with this result, as its buttons do.</summary>
        public static Action<Form> Close(DialogResult result)
        {
            return form => form.DialogResult = result;
        }

        public static readonly Action<Form> Ok = Close(DialogResult.OK);
        public static readonly Action<Form> Yes = Close(DialogResult.Yes);
        public static readonly Action<Form> No = Close(DialogResult.No);

        /// <summary>Opens the editor as the start does, signed in as the given operator.</summary>
        public static frmMain OpenMain(string formParas = "", string userGuid = "OP001")
        {
            NameValueCollection settings = new NameValueCollection
            {
                { "FacadeURL", Url }, { "UserGuid", userGuid }, { "RightModelGuid", "RM-TEMPLATE" },
                { "FormParas", formParas }, { "DBType", "PostgreSQL" }
            };
            return Run(() =>
            {
                frmMain main = Program.CreateMain(settings);
                main.Show();
                return main;
            });
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Clicks a button or tool button of the form, by its field name.</summary>
        public static void Click(object owner, string name)
        {
            object button = Field<object>(owner, name);
            if (button is ToolStripItem)
                ((ToolStripItem)button).PerformClick();
            else
                ((Button)button).PerformClick();
        }
    }
}
