using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Repl_Ace;
using Xunit;

namespace Repl_Ace.Tests
{
    /// <summary>
    /// Drives the program's forms as the program joins them: their own handlers, called through
    /// reflection, with modal dialogs answered from a timer on the form's thread.
    /// </summary>
    public static class FormTestHelper
    {
        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        /// <summary>
        /// Under vstest the process is the test host, so Application.StartupPath would be the
        /// host's folder. The program keeps its settings beside itself: the first argument of the
        /// process is set to the program in the test output folder, as when it is started there.
        /// </summary>
        public static string ProgramFolder
        {
            get
            {
                string folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
                if (Application.StartupPath != folder)
                {
                    mono_runtime_set_main_args(1, new[] { Path.Combine(folder, "Repl_Ace.exe") });
                }
                Assert.Equal(folder, Application.StartupPath);
                return folder;
            }
        }

        /// <summary>
        /// A new main form with no settings files of an earlier test, given an empty command line
        /// as Program.Main gives it.
        /// </summary>
        public static Repl_Ace_Main NewMainForm()
        {
            foreach (string name in new[] { "basic.cfg", "charset.cfg", "folder.cfg", "window.cfg", "step1.cfg", "step3.cfg", "step3.xml" })
            {
                File.Delete(Path.Combine(ProgramFolder, name));
            }
            return StartMainForm();
        }

        /// <summary>
        /// The main form as Program.Main starts it, with the settings files as they are.
        /// </summary>
        public static Repl_Ace_Main StartMainForm(params string[] args)
        {
            Repl_Ace_Main form = new Repl_Ace_Main();
            form.Arguments = args;
            return form;
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "replace-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static T Get<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Lets the form's message loop run until the job's worker has ended: a job that closed
        /// its wait dialog with a message ends in the loop that follows.
        /// </summary>
        public static void Finish(object form, string worker)
        {
            System.ComponentModel.BackgroundWorker job = Get<System.ComponentModel.BackgroundWorker>(form, worker);
            while (job.IsBusy)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The item of a charset menu for the code page.
        /// </summary>
        public static ToolStripMenuItem CharsetItem(object form, string menu, int codePage)
        {
            foreach (ToolStripItem item in Get<ToolStripMenuItem>(form, menu).DropDownItems)
            {
                if (codePage.Equals(item.Tag))
                {
                    return (ToolStripMenuItem)item;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls a menu item's or button's Click handler as a click does.
        /// </summary>
        public static void Click(object target, string handler, object sender = null)
        {
            Call(target, handler, sender, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Answers the modal dialogs that a job opens: a message box is recorded and answered, any
    /// other dialog is handed to its handler and closed.
    /// </summary>
    public sealed class DialogAnswerer : IDisposable
    {
        private readonly Timer mTimer = new Timer();
        private readonly Dictionary<string, Action<Form>> mHandlers = new Dictionary<string, Action<Form>>();
        private readonly HashSet<Form> mSeen = new HashSet<Form>();

        public List<string> Messages = new List<string>();
        public DialogResult MessageAnswer = DialogResult.OK;

        public DialogAnswerer()
        {
            mTimer.Interval = 50;
            mTimer.Tick += OnTick;
            mTimer.Start();
        }

        public DialogAnswerer On(string formType, Action<Form> handler)
        {
            mHandlers[formType] = handler;
            return this;
        }

        private void OnTick(object sender, EventArgs e)
        {
            var forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                forms.Add(form);
            }
            foreach (Form form in forms)
            {
                if (!form.Visible || !form.Modal || mSeen.Contains(form))
                {
                    continue;
                }
                string type = form.GetType().Name;
                if (type == "MessageBoxForm")
                {
                    mSeen.Add(form);
                    Messages.Add(FormTestHelper.Get<string>(form, "msgbox_text"));
                    form.DialogResult = MessageAnswer;
                }
                else if (mHandlers.ContainsKey(type))
                {
                    // Run from the form's message loop rather than inside this tick, so that the
                    // timer answers the dialogs that the handler itself opens.
                    mSeen.Add(form);
                    Action<Form> handler = mHandlers[type];
                    form.BeginInvoke((MethodInvoker)delegate
                    {
                        handler(form);
                        if (form.Visible)
                        {
                            form.Close();
                        }
                    });
                }
            }
        }

        public void Dispose()
        {
            mTimer.Stop();
            mTimer.Dispose();
        }
    }
}
