using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Light.Utility;
using WeifenLuo.WinFormsUI.Docking;
using GARNELIO.Winform;

namespace GARNELIO.Tests
{
    /// <summary>
    /// Runs the program's windows on one thread of their own, as the program does: the main
    /// window is made once, after the seeded super user signed in.
    /// </summary>
    public static class Ui
    {
        private static readonly Form host;
        private static FrmMain main;

        static Ui()
        {
            var ready = new ManualResetEvent(false);
            Form form = null;
            var thread = new Thread(() =>
            {
                form = new Form();
                var handle = form.Handle;
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            host = form;
        }

        public static T Run<T>(Func<T> work)
        {
            return (T)host.Invoke(work);
        }

        public static void Run(Action work)
        {
            host.Invoke(work);
        }

        private static readonly Stack<IAsyncResult> started = new Stack<IAsyncResult>();

        /// <summary>
        /// Starts work that opens a dialog and returns while the dialog is open.
        /// </summary>
        public static void Begin(Action work)
        {
            started.Push(host.BeginInvoke(work));
        }

        /// <summary>
        /// Waits until the work started with Begin has ended, its dialogs closed.
        /// </summary>
        public static void Settle()
        {
            while (started.Count > 0)
                host.EndInvoke(started.Pop());
        }

        /// <summary>
        /// The main window, signed in as the seeded super user.
        /// </summary>
        public static FrmMain Main
        {
            get
            {
                TestDb.LoginAsSuper();
                if (main == null)
                {
                    ApplicationSetting.WriteAppSetting("TopMenu_Visible", "1");
                    ApplicationSetting.WriteAppSetting("FuncBar_Visible", "1");
                    Run(() =>
                    {
                        main = new FrmMain();
                        main.Show();
                        Application.DoEvents();
                    });
                }
                return main;
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static T Dialog<T>() where T : Form
        {
            return WaitFor(() => Application.OpenForms.OfType<T>().SingleOrDefault());
        }

        /// <summary>
        /// Asks the window thread until it answers.
        /// </summary>
        public static T WaitFor<T>(Func<T> answer) where T : class
        {
            for (int i = 0; i < 50; i++)
            {
                var value = Run(answer);
                if (value != null)
                    return value;
                Thread.Sleep(100);
            }
            throw new TimeoutException();
        }

        /// <summary>
        /// The page in view.
        /// </summary>
        public static IDockContent Page
        {
            get { return Run(() => PageLoader.MainPanel.Panes.Single(p => p.DockState == DockState.Document).ActiveContent); }
        }

        /// <summary>
        /// Answers the open message box with the button of that text and gives its message.
        /// </summary>
        public static string Answer(string button)
        {
            var box = WaitFor(() => Application.OpenForms.Cast<Form>().SingleOrDefault(f => f.GetType().Name == "MessageBoxForm"));
            var message = Run(() =>
            {
                var text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
                return text;
            });
            Settle();
            return message;
        }

        /// <summary>
        /// Searches the list page for the keyword in the field of that place in the list.
        /// </summary>
        public static void Search(Winform.Page.BaseListPage page, string keyword, int field = 0)
        {
            Run(() =>
            {
                var bar = Find<Winform.UC.SearchBar>(page, "searchBar");
                Find<ComboBox>(bar, "cmbField").SelectedIndex = field;
                Find<TextBox>(bar, "txtKeyword").Text = keyword;
                Find<Button>(bar, "btnSearch").PerformClick();
            });
        }

        /// <summary>
        /// Chooses the folder in the open folder dialog.
        /// </summary>
        public static void ChooseFolder(string path)
        {
            var dialog = WaitFor(() => Application.OpenForms.Cast<Form>().SingleOrDefault(f => f.Text == "Browse For Folder"));
            Run(() =>
            {
                ((FolderBrowserDialog)dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).SelectedPath = path;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
        }

        /// <summary>
        /// Chooses the file in the open file dialog.
        /// </summary>
        public static void ChooseFile(string path)
        {
            var dialog = WaitFor(() => Application.OpenForms.Cast<Form>().SingleOrDefault(f => f.Text == "Open"));
            Run(() =>
            {
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            });
        }

        /// <summary>
        /// Ticks every row of the list page through its 全选 box.
        /// </summary>
        public static void CheckAll(Winform.Page.BaseListPage page)
        {
            Run(() =>
            {
                Find<CheckBox>(page, "chkAll").Checked = false;
                Find<CheckBox>(page, "chkAll").Checked = true;
            });
        }

        public static void Key(Control target, Keys key)
        {
            Run(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { new KeyEventArgs(key) }));
        }
    }
}
