/*
 * Test helpers that build the main window, reset its data files, create temporary folders and
 * pictures, and drive controls through reflection and the WinForms message loop. Field and Call
 * reach non-public members, and Click and Pump run DoEvents so handlers finish before the asserts.
 * PickFolder answers a modal folder dialog from a timer while Click is blocked inside it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// db.xml, config.xml and links.xml beside the test assembly are shared state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUADEREX.Tests
{
    /// <summary>
    /// Drives the program's controls as a user would: clicks, drops, dialogs, with events pumped.
    /// </summary>
    static class UI
    {
        /// <summary>
        /// Covers instance members of any visibility; static members are not searched.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static string Base = AppDomain.CurrentDomain.BaseDirectory;

        public static T Field<T>(object o, string name)
        {
            // Walks up the base types with DeclaredOnly so private fields declared on a base class
            // are found too; if no type declares the field, MissingFieldException names the type
            // and field.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // A single lookup on the runtime type: an unknown name gives a null method and an
            // exception on Invoke, and several overloads with the same name make GetMethod throw.
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        public static void Click(Control c)
        {
            // Invoking the protected OnClick raises Click as a user click would, without the
            // control being on screen; DoEvents then runs whatever the handler queued.
            typeof(Control).GetMethod("OnClick", Any).Invoke(c, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        public static T Find<T>(Control root) where T : Control
        {
            // All walks depth-first in control order, so Find returns the first match in that
            // walk, and First throws when there is none.
            return All<T>(root).First();
        }

        public static System.Collections.Generic.IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T)
                    yield return (T)c;
                foreach (T d in All<T>(c))
                    yield return d;
            }
        }

        public static void Pump(Func<bool> until, int ms = 30000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // The condition is checked before every wait, so one that already holds returns
            // without pumping; the assert fails the test once the deadline passes.
            while (!until())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for the UI");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// A shown main window, as Program.Main starts it.
        /// </summary>
        public static frMain Start()
        {
            var f = new frMain();
            // PicConvert's list is static; a new window starts with none chosen.
            UI.Find<PicConvert>(f).Docs = new System.Collections.Generic.List<Document>();
            f.Show();
            Application.DoEvents();
            return f;
        }

        public static void ResetData()
        {
            // File.Delete does nothing when the file is absent, so this works on a clean output
            // folder too.
            File.Delete(Path.Combine(Base, "db.xml"));
            File.Delete(Path.Combine(Base, "config.xml"));
        }

        public static string TempDir()
        {
            // A GUID in N format keeps folder names unique across tests and runs.
            string dir = Path.Combine(Path.GetTempPath(), "quaderex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string Picture(string dir, string name, Color color)
        {
            string file = Path.Combine(dir, name);
            // A 20 by 10 bitmap is filled with one colour and saved as PNG, and the stream is
            // closed before the path is returned so the program can open the file.
            using (var bm = new Bitmap(20, 10))
            using (var fs = new FileStream(file, FileMode.Create))
            {
                using (var g = Graphics.FromImage(bm))
                    g.Clear(color);
                bm.Save(fs, ImageFormat.Png);
            }
            return file;
        }

        public static ImageFormat FormatOf(string file)
        {
            using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            using (var img = Image.FromStream(fs))
                return new[] { ImageFormat.Jpeg, ImageFormat.Bmp, ImageFormat.Gif, ImageFormat.Png }.First(f => f.Guid == img.RawFormat.Guid);
        }

        /// <summary>
        /// Clicks a button that opens a FolderBrowserDialog and picks dir in it with OK, through
        /// the form Mono shows for the dialog.
        /// </summary>
        public static void PickFolder(Control button, string dir)
        {
            // The folder dialog runs modally inside Click, so this timer ticks from that nested
            // loop every 200 ms until the DialogForm appears. It then stops itself, sets the path
            // on the owning FolderBrowserDialog and presses OK, which lets Click return.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.GetType().Name == "DialogForm");
                if (dialog == null)
                    return;
                timer.Stop();
                Field<FolderBrowserDialog>(dialog, "owner").SelectedPath = dir;
                All<Button>(dialog).First(b => b.DialogResult == DialogResult.OK || b.Text == "OK").PerformClick();
            };
            timer.Start();
            Click(button);
            // The timer is disposed only after Click returns, that is, once the dialog has closed.
            timer.Dispose();
        }
    }
}
