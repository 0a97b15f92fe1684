/*
 * Drives the modal Form9 from a Windows Forms timer that ticks inside its ShowDialog loop,
 * answering each nested dialog with a queued step that runs once the newest open form matches it.
 * Each test points the static Global fields at its own temporary folder; since those fields are
 * shared, parallel test runs are turned off.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BrataRex.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Opens Form9 as the example does and answers its dialogs from a timer, step by step.
    /// </summary>
    public class Form9Tests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own temporary folder.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public Form9Tests()
        {
            // Ends in a separator so that appending a file name, as the export test does with
            // romopt.ini, lands inside the test folder.
            Global.aPath = this.root + Path.DirectorySeparatorChar;
            Global.ePath = "";
            Global.ePath1 = "";
            Directory.CreateDirectory(this.root);
        }

        [Fact]
        public void SourceListShowsFileNamesOfBothFoldersThenOfOne()
        {
            // Files are written out of order and in mixed case; the expected list puts A.cdi
            // before b.gdi by ignoring case, and the second folder's c.chd after them.
            Global.ePath = this.Folder("one", "b.gdi", "A.cdi");
            Global.ePath1 = this.Folder("two", "c.chd");
            Assert.Equal(new[] { "A.cdi", "b.gdi", "c.chd" }, Items(this.Run(Click<Form9>("button2")), "listBox1"));
            // Clearing the second folder and opening a fresh Form9 leaves only the first folder's
            // names; button2 closes Form9 each time so Run's ShowDialog returns.
            Global.ePath1 = "";
            Assert.Equal(new[] { "A.cdi", "b.gdi" }, Items(this.Run(Click<Form9>("button2")), "listBox1"));
        }

        [Fact]
        public void PickingAddsTheRenamedOrOriginalNameAndClearEmptiesBothLists()
        {
            Global.ePath = this.Folder("src", "a.cdi", "b.gdi");
            string shown = null;
            string[][] picked = null;
            Form9 form = this.Run(
                Step<Form9>(f =>
                {
                    // Clicked before any item is selected, then item 0 is selected and
                    // double-clicked; the next step expects the rename dialog to open holding that
                    // file name.
                    Get<Button>(f, "button3").PerformClick();
                    Get<ListBox>(f, "listBox1").SelectedIndex = 0;
                    // OnDoubleClick is protected, so it is invoked by reflection to raise the
                    // list's DoubleClick event as a user would.
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<ListBox>(f, "listBox1"), new object[] { EventArgs.Empty });
                }),
                Step<Form10>(f => shown = Get<TextBox>(f, "textBox1").Text),
                Rename("Alpha"),
                Pick(1),
                Click<Form10>("button2"),
                Step<Form9>(f =>
                {
                    // Captured before button4 empties both lists: the shown names go to listBox2
                    // and the file names to listBox3.
                    picked = new[] { Items(f, "listBox2"), Items(f, "listBox3") };
                    Get<Button>(f, "button4").PerformClick();
                }),
                Click<Form9>("button2"));
            Assert.Equal("a.cdi", shown);
            // Item 0 was renamed to Alpha with OK; item 1 was picked and its rename dialog
            // cancelled, so its original name b.gdi stands.
            Assert.Equal(new[] { "Alpha", "b.gdi" }, picked[0]);
            Assert.Equal(new[] { "a.cdi", "b.gdi" }, picked[1]);
            Assert.Empty(Items(form, "listBox2"));
            Assert.Empty(Items(form, "listBox3"));
        }

        [Fact]
        public void ExportWritesPickedNamesAndTheirNonEmptyOptions()
        {
            Global.ePath = this.Folder("src", "a.cdi", "b.gdi", "c.chd");
            File.WriteAllLines(Global.aPath + "romopt.ini", new[] { "[a.cdi]", "region=USA", "Notes=", "DC/Naomi=DC", "[b.gdi]", "MMU=1" });
            string exported = Path.Combine(this.root, "out.ini");
            bool told = false;
            // Picks a.cdi renamed to Alpha and c.chd as is, exports with button1, saves to
            // out.ini, then closes the message box, found by the form type name MessageBoxForm.
            this.Run(
                Pick(0),
                Rename("Alpha"),
                Pick(2),
                Click<Form10>("button2"),
                Click<Form9>("button1"),
                Save(exported),
                Step<Form>(f => { told = true; f.Close(); }, f => f.GetType().Name == "MessageBoxForm"));
            Assert.True(told);
            // Global lists Count and g1, g2 by shown name; Alpha gets a.cdi's options minus the
            // empty Notes, and c.chd, with no options, gets no section.
            Assert.Equal(new[] { "[Global]", "Count=2", "g1=Alpha", "g2=c.chd", "[Alpha]", "region=USA", "DC/Naomi=DC" }, File.ReadAllLines(exported));
        }

        [Fact]
        public void ExportCancelledInTheFileDialogWritesNothing()
        {
            this.Run(Click<Form9>("button1"), Step<Form>(f => Find<Button>(f, b => b.Text == "Cancel").PerformClick(), f => f.Text == "Save As"));
            Assert.Empty(Directory.GetFiles(this.root));
        }

        private string Folder(string name, params string[] files)
        {
            string folder = Path.Combine(this.root, name);
            Directory.CreateDirectory(folder);
            foreach (string file in files)
            {
                File.WriteAllText(Path.Combine(folder, file), "");
            }
            return folder;
        }

        /// <summary>
        /// Shows Form9 with ShowDialog; each step runs once, when its form is the newest one open.
        /// </summary>
        private Form9 Run(params Tuple<Func<Form, bool>, Action<Form>>[] steps)
        {
            Form9 form = new Form9();
            int next = 0;
            bool timedOut = false;
            Exception error = null;
            Stopwatch clock = Stopwatch.StartNew();
            // A Windows Forms timer ticks on the UI thread, so it keeps running inside
            // ShowDialog's message loop and inside any nested modal dialog's loop.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                List<Form> open = Application.OpenForms.Cast<Form>().ToList();
                // After 20 seconds every open form is closed so ShowDialog returns, and the
                // timeout fails the test below.
                if (clock.Elapsed.TotalSeconds > 20)
                {
                    timedOut = true;
                    timer.Stop();
                    open.ForEach(f => f.Close());
                }
                else if (next < steps.Length && open.Count > 0 && steps[next].Item1(open.Last()))
                {
                    // Run the step outside the tick: Mono does not tick a timer again while its
                    // handler is still up, and a click may open a modal dialog. Mono drops what such a
                    // call throws, so it is kept for the test.
                    Form current = open.Last();
                    // The index moves on before the action runs, so later ticks do not queue the
                    // same step again while it is pending.
                    Action<Form> act = steps[next++].Item2;
                    current.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            act(current);
                        }
                        catch (Exception e)
                        {
                            error = error ?? e;
                        }
                    }));
                }
            };
            timer.Start();
            form.ShowDialog();
            timer.Stop();
            Assert.Null(error);
            Assert.False(timedOut);
            // Every step must have run, so a dialog that never appeared fails the test.
            Assert.Equal(steps.Length, next);
            return form;
        }

        private static Tuple<Func<Form, bool>, Action<Form>> Step<T>(Action<T> act, Func<T, bool> match = null) where T : Form
        {
            return Tuple.Create<Func<Form, bool>, Action<Form>>(f => f is T && (match == null || match((T)f)), f => act((T)f));
        }

        private static Tuple<Func<Form, bool>, Action<Form>> Click<T>(string button) where T : Form
        {
            return Step<T>(f => Get<Button>(f, button).PerformClick());
        }

        private static Tuple<Func<Form, bool>, Action<Form>> Pick(int index)
        {
            return Step<Form9>(f =>
            {
                Get<ListBox>(f, "listBox1").SelectedIndex = index;
                Get<Button>(f, "button3").PerformClick();
            });
        }

        private static Tuple<Func<Form, bool>, Action<Form>> Rename(string name)
        {
            return Step<Form10>(f =>
            {
                Get<TextBox>(f, "textBox1").Text = name;
                Get<Button>(f, "button1").PerformClick();
            });
        }

        /// <summary>
        /// Answers the save dialog: the file name is the ComboBox that is empty when it opens.
        /// </summary>
        private static Tuple<Func<Form, bool>, Action<Form>> Save(string file)
        {
            return Step<Form>(
                f =>
                {
                    Find<ComboBox>(f, c => c.Text == "").Text = file;
                    Find<Button>(f, b => b.Text == "Save").PerformClick();
                },
                f => f.Text == "Save As");
        }

        private static T Get<T>(Form form, string name) where T : Control
        {
            // Searches all nested controls by name; Single throws when there is none or more than
            // one.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                // Depth first: a matching control is returned before its children are searched,
                // otherwise its children are; null when nothing matches.
                T found = control as T != null && match((T)control) ? (T)control : Find(control, match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static string[] Items(Form form, string listBox)
        {
            return Get<ListBox>(form, listBox).Items.Cast<string>().ToArray();
        }
    }
}
