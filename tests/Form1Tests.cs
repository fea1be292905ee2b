using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The stand-in reads ITUNES_LIBRARY, which is process-wide, and two forms at once break under
// Mono, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iPodCleanUp.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own folder and form, and
    /// Dispose runs after each one.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// A random name under the temp path keeps one test's library and track files apart from
        /// another's.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private Form1 form;

        public Form1Tests()
        {
            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// Writes the library file, points the stand-in at it, and opens the form as Program does.
        /// Each line is source, kind, name, artist, album, track number, bit rate, run time,
        /// location.
        /// </summary>
        private void Open(params string[] lines)
        {
            string path = Path.Combine(folder, "library.txt");
            File.WriteAllLines(path, lines.Select(l => l.Replace('|', '\t')));
            Environment.SetEnvironmentVariable("ITUNES_LIBRARY", path);
            form = new Form1();
            form.Show();
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches nested controls too; Single throws if the name matches no control or more
            // than one.
            return (T)form.Controls.Find(name, true).Single();
        }

        private string Label
        {
            get { return Find<Label>("label1").Text; }
        }

        private string[] Listed(int column)
        {
            // Column 0 holds the name, 1 the artist and 3 the bit rate, as the assertions below
            // read them.
            return form.listView1.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        private static void PumpUntil(Func<bool> done)
        {
            Stopwatch clock = Stopwatch.StartNew();
            // DoEvents lets the worker's invoked updates reach the form; after 10 seconds the loop
            // gives up.
            while (!done() && clock.Elapsed < TimeSpan.FromSeconds(10))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Checked once more so a timeout fails the test instead of passing silently.
            Assert.True(done(), "timed out");
        }

        private bool WorkerDone()
        {
            // Read by reflection from a private field; null means no scan was ever started.
            Thread worker = (Thread)typeof(Form1).GetField("worker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return worker == null || !worker.IsAlive;
        }

        private void Scan(string button)
        {
            Find<Button>(button).PerformClick();
            PumpUntil(() => Label.StartsWith("Complete"));
        }

        public void Dispose()
        {
            // The form is null when a test failed before calling Open.
            if (form != null)
            {
                // The worker invokes on the form, so it must end before the form goes.
                PumpUntil(WorkerDone);
                form.Dispose();
            }
            Environment.SetEnvironmentVariable("ITUNES_LIBRARY", null);
            Environment.SetEnvironmentVariable("ITUNES_VERSION", null);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void StartWaitsWithTitleLockedOnAndStopOff()
        {
            Open();
            Assert.Equal("Waiting...", Label);
            Assert.True(Find<RadioButton>("radio_itunes").Checked);
            Assert.True(Find<CheckBox>("check_title").Checked);
            Assert.False(Find<CheckBox>("check_title").Enabled);
            Assert.False(Find<Button>("btn_stop").Enabled);
        }

        [Fact]
        public void StartWarnsOnlyBelowITunes8()
        {
            // One version below 8 and one above it.
            foreach (string version in new[] { "7.6", "12.1" })
            {
                Environment.SetEnvironmentVariable("ITUNES_VERSION", version);
                bool warned = false;
                // This timer ticks on the UI thread while Open runs, and it closes every open form
                // other than Form1, so the warning needs no click.
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
                        {
                            warned = true;
                            open.Close();
                        }
                    };
                    timer.Start();
                    Open();
                }
                Assert.Equal(version == "7.6", warned);
                // Each pass opens a new form, so the previous one is disposed here.
                form.Dispose();
            }
        }

        [Fact]
        public void FindDeadTracksListsFileTracksWithoutAFile()
        {
            string here = Path.Combine(folder, "here.mp3");
            File.WriteAllText(here, "");
            // A file that exists, a file that is gone, an empty location and a track that is not a
            // file; only the two file tracks with no file behind them should be listed.
            Open("Library|File|Here|A|B|1|128|3:00|" + here,
                "Library|File|Missing|A|B|2|128|3:00|" + Path.Combine(folder, "gone.mp3"),
                "Library|File|Empty|A|B|3|128|3:00|",
                "Library|URL|Stream|A|B|4|128|3:00|");
            Scan("btn_dead");
            // Sorted first because the order in which the form lists them is not asserted.
            Assert.Equal(new[] { "Empty", "Missing" }, Listed(0).OrderBy(n => n));
            Assert.Equal("Complete", Label);
        }

        [Fact]
        public void StopEmptiesTheListAndFreesBothFindButtons()
        {
            Open("Library|File|One|A|B|1|128|3:00|",
                "Library|File|Two|A|B|2|128|3:00|");
            Find<Button>("btn_dead").PerformClick();
            // Stop comes straight after the start, with no pumping in between, so the worker has
            // not finished.
            Find<Button>("btn_stop").PerformClick();
            Assert.Empty(form.listView1.Items);
            Assert.Equal("Stopped...", Label);
            Assert.True(Find<Button>("btn_dead").Enabled);
            Assert.True(Find<Button>("btn_dups").Enabled);
            // A scan started at once after the stop runs alone: the stopped one does not revive.
            Scan("btn_dead");
            Assert.Equal(new[] { "One", "Two" }, Listed(0).OrderBy(n => n));
        }

        [Fact]
        public void EscapeDuringAScanClosesTheFormOnceTheWorkerHasEnded()
        {
            Open("Library|File|One|A|B|1|128|3:00|");
            Find<Button>("btn_dead").PerformClick();
            form.do_key(form, new KeyEventArgs(Keys.Escape));
            // By the time do_key returns, the form is disposed and its worker has ended.
            Assert.True(form.IsDisposed);
            Assert.True(WorkerDone());
        }

        [Fact]
        public void IPodChoiceTurnsFindDeadTracksOff()
        {
            Open();
            Find<RadioButton>("radio_ipod").PerformClick();
            Assert.False(Find<Button>("btn_dead").Enabled);
            Find<RadioButton>("radio_itunes").PerformClick();
            Assert.True(Find<Button>("btn_dead").Enabled);
        }

        [Fact]
        public void FindDuplicatesListsOnlyTheLowerCopyBySameArtist()
        {
            // With the artist ticked, Other's copy matches neither of Band's, and of Band's pair
            // (320 and 128) only the lower 128 is listed.
            Open("Library|File|Song A|Band|Album1|1|320|3:01|",
                "Library|File|Song A|Band|Album1|1|128|3:01|",
                "Library|File|Song A|Other|Album1|1|192|3:01|");
            Find<CheckBox>("check_artist").Checked = true;
            Scan("btn_dups");
            Assert.Equal(new[] { "128" }, Listed(3));
            Assert.Equal(new[] { "Band" }, Listed(1));
            Assert.EndsWith("1 duplicate tracks found.", Label);
        }

        [Fact]
        public void FindDuplicatesKeepsTracksApartWhoseJoinedFieldsReadAlike()
        {
            // Name, album and track number joined as plain text read "Top 212" for both tracks
            // ("Top 2"+"12" and "Top 21"+"2"), yet the tracks must not be taken as duplicates.
            Open("Library|File|Intro|Various|Top 2|12|256|1:00|",
                "Library|File|Intro|Various|Top 21|2|256|1:00|");
            Find<CheckBox>("check_album").Checked = true;
            Find<CheckBox>("check_track").Checked = true;
            Scan("btn_dups");
            Assert.Empty(form.listView1.Items);
            Assert.EndsWith("0 duplicate tracks found.", Label);
        }

        [Fact]
        public void FindDuplicatesOnAnIPodListsOnlyTheIPodsLowerCopy()
        {
            Open("Library|File|Song A|Band|Album1|1|320|3:01|",
                "Library|File|Song A|Band|Album1|1|128|3:01|",
                "My iPod|File|Song B|Band|Album1|2|256|3:01|",
                "My iPod|File|Song B|Band|Album1|2|160|3:01|");
            // The library's pair must be ignored once the iPod is chosen, so only its 160 copy is
            // listed.
            Find<RadioButton>("radio_ipod").PerformClick();
            Scan("btn_dups");
            Assert.Equal(new[] { "Song B" }, Listed(0));
            Assert.Equal(new[] { "160" }, Listed(3));
        }

        [Fact]
        public void CtrlASelectsAllAndEnablesDeleteInTheMenu()
        {
            Open("Library|File|One|A|B|1|128|3:00|",
                "Library|File|Two|A|B|2|128|3:00|");
            Scan("btn_dead");
            ContextMenuStrip menu = form.listView1.ContextMenuStrip;
            menu.Show(form.listView1, Point.Empty);
            // With no rows selected, the menu's first item stays disabled.
            Assert.False(menu.Items[0].Enabled);
            menu.Close();
            // Ctrl+A selects both listed rows, which enables that item.
            form.do_key(form, new KeyEventArgs(Keys.Control | Keys.A));
            Assert.Equal(2, form.listView1.SelectedItems.Count);
            menu.Show(form.listView1, Point.Empty);
            Assert.True(menu.Items[0].Enabled);
            menu.Close();
        }
    }
}
