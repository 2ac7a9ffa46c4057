using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Forms and the settings file are shared by the whole process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorreLix.Tests
{
    /// <summary>
    /// A fresh folder for each test's files, and helpers to write profiles and drive windows.
    /// </summary>
    public class TestFiles : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "nltest" + Guid.NewGuid().ToString("N"));

        public TestFiles()
        {
            Directory.CreateDirectory(Folder);
        }

        /// <summary>
        /// Closes every window a test left open.
        /// </summary>
        public virtual void Dispose()
        {
            foreach (Form frm in Application.OpenForms.Cast<Form>().ToList())
            {
                frm.Close();
            }
        }

        protected string Write(string Name, params string[] Lines)
        {
            string strPath = Path.Combine(Folder, Name);
            File.WriteAllLines(strPath, Lines);
            return strPath;
        }

        /// <summary>
        /// A profile of Type for DataFile; each field is "name,start,length[,keep]".
        /// </summary>
        protected string Profile(string Name, string Type, string DataFile, string Extra, params string[] Fields)
        {
            string strFields = string.Concat(Fields.Select(f =>
            {
                string[] p = f.Split(',');
                return "<Field name=\"" + p[0] + "\"><Start>" + p[1] + "</Start><Length>" + p[2] + "</Length>"
                    + (p.Length > 3 ? "<Keep>" + p[3] + "</Keep>" : "") + "</Field>";
            }));
            return Write(Name, "<?xml version=\"1.0\" encoding=\"utf-8\" ?>", "<Source name=\"x\"><Connection>" + DataFile
                + "</Connection><Type>" + Type + "</Type>" + Extra + "<Fields>" + strFields + "</Fields></Source>");
        }

        protected static T Control<T>(Control Parent, string Name) where T : Control
        {
            return (T)Parent.Controls.Find(Name, true)[0];
        }

        protected static T OpenForm<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        protected static void Click(Control Parent, string Button)
        {
            Control<Button>(Parent, Button).PerformClick();
        }

        /// <summary>
        /// Runs Action on the modal window of type T once it shows; call before the click that opens it.
        /// </summary>
        protected static void WhenShown<T>(Action<T> Action) where T : Form
        {
            Timer tmrWait = new Timer();
            tmrWait.Interval = 100;
            tmrWait.Tick += delegate
            {
                T frm = OpenForm<T>();
                if (frm != null && frm.Visible)
                {
                    tmrWait.Stop();
                    Action(frm);
                }
            };
            tmrWait.Start();
        }
    }
}
