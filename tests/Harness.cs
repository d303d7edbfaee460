using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SharpCrossSection.Helpers;
using Xunit;

// The controls share one UI thread's state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SharpCrossSection.Tests
{
    /// <summary>
    /// Helpers the tests share: the program's files beside the test host, a section box whose
    /// mouse can be moved and clicked, and answers to the dialogs a handler opens.
    /// </summary>
    internal static class Harness
    {
        static Harness()
        {
            // The library reads its settings and language files beside the running program, which
            // under the test runner is the runner's own host, so they are put there.
            foreach (string file in new[] { "Helper/section.json", "Helpers/i18n_crosssection.json" })
            {
                string target = Path.Combine(Application.StartupPath, file);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(Path.Combine(TestDirectory, file), target, true);
            }
            i18n.Lang = "English";
        }

        public static string TestDirectory => Path.GetDirectoryName(typeof(Harness).Assembly.Location);

        public static string DataFile(string name) => Path.Combine(TestDirectory, "data", name);

        public static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "sharpcrosssection-tests");
            Directory.CreateDirectory(dir);
            File.Delete(Path.Combine(dir, name));
            return Path.Combine(dir, name);
        }

        public static TestSectionBox NewSection(bool a4 = true)
        {
            var box = new TestSectionBox { Width = 900, Height = 600 };
            if (a4)
                box.printDocument1.DefaultPageSettings.PaperSize = box.printDocument1.PrinterSettings.PaperSizes
                    .Cast<System.Drawing.Printing.PaperSize>().First(p => p.PaperName.Contains("A4"));
            box.Paint();
            return box;
        }

        public static T Item<T>(ToolStrip toolbar, string name) where T : ToolStripItem
            => (T)Items(toolbar.Items).First(item => item.Name == name);

        private static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
            => items.Cast<ToolStripItem>().SelectMany(item => new[] { item }.Concat(
                item is ToolStripDropDownItem dropDown ? Items(dropDown.DropDownItems) : Enumerable.Empty<ToolStripItem>()));

        public static void Click(ToolStrip toolbar, string name) => Item<ToolStripItem>(toolbar, name).PerformClick();

        private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
                if (type.GetField(name, Members) is FieldInfo field)
                    return (T)field.GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
                if (type.GetMethod(method, Members) is MethodInfo info)
                    return info.Invoke(owner, args);
        }

        /// <summary>The pixel where the section box draws a point of its section plane.</summary>
        public static Point Pixel(SectionBox box, float along, float elevation)
        {
            PointF[] point = { new PointF(along, -elevation) };
            Field<System.Drawing.Drawing2D.Matrix>(box, "transform").TransformPoints(point);
            return Point.Round(point[0]);
        }

        /// <summary>
        /// Runs action while the given answers act, in turn, on each new modal dialog it opens.
        /// </summary>
        public static void Answer(Action action, params Action<Form>[] answers)
        {
            int next = 0;
            Form handled = null;
            string unexpected = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (dialog == null || dialog == handled) return;
                    handled = dialog;
                    if (next < answers.Length)
                        answers[next++](dialog);
                    else
                    {
                        // A dialog nobody expected is closed, so the test fails instead of waiting.
                        unexpected = dialog.Text + ": " + string.Join(" ", All(dialog).Select(c => c.Text));
                        dialog.Close();
                    }
                };
                timer.Start();
                action();
            }
            Assert.Null(unexpected);
            Assert.Equal(answers.Length, next);
        }

        /// <summary>Types a path into a file dialog and accepts it.</summary>
        public static Action<Form> FileName(string path) => dialog =>
        {
            dialog.Controls.OfType<ComboBox>().ElementAt(1).Text = path;
            Button(dialog, "Save", "Open").PerformClick();
        };

        /// <summary>Shows a tab of the dialog, as its controls act only while they can be seen.</summary>
        public static void Tab(Form dialog, string name)
        {
            TabControl tabs = All(dialog).OfType<TabControl>().First();
            tabs.SelectedTab = tabs.TabPages[name];
        }

        /// <summary>Clicks the dialog's button with one of the given captions.</summary>
        public static Action<Form> Press(params string[] captions) => dialog => Button(dialog, captions).PerformClick();

        public static Button Button(Control parent, params string[] captions)
            => All(parent).OfType<Button>().First(b => captions.Contains(b.Text.Replace("&", "")));

        public static System.Collections.Generic.IEnumerable<Control> All(Control parent)
            => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    /// <summary>
    /// A section box whose protected mouse and paint handlers the tests call as Windows would.
    /// </summary>
    internal class TestSectionBox : SectionBox
    {
        public Bitmap Paint()
        {
            var bitmap = new Bitmap(Width, Height);
            using (Graphics g = Graphics.FromImage(bitmap))
                OnPaint(new PaintEventArgs(g, new Rectangle(0, 0, Width, Height)));
            return bitmap;
        }

        public void MoveTo(int x, int y) => OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));

        public void ClickAt(int x, int y)
        {
            MoveTo(x, y);
            OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }
    }
}
