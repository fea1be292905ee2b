/*
 * A Windows Forms front end that drives iTunes through its COM library to find library tracks
 * whose files are missing and tracks that repeat on the library or on an iPod. The scan buttons
 * start a single background thread. It walks a track collection from its last position down to the
 * first, fills tracksToRemove, and posts rows, labels and progress to the form through helpers
 * that re-invoke themselves on the UI thread. The UI thread stops a scan by setting _shouldStop
 * and waiting for the thread, while the worker holds _isLoading so that selection and the context
 * menu stay off during a scan. The duplicate search uses the matching checkboxes both to build a
 * lookup key and to compare tracks.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using iTunesLib;
using System.IO;

namespace iPodCleanUp
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set by the UI thread and polled by the worker between tracks; volatile makes each poll
        /// read the latest write, so a stop takes effect at the next track.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// True while a worker scan runs; Ctrl+A and the context menu read it so they stay inactive
        /// until the scan ends or stops.
        /// </summary>
        private volatile bool _isLoading;
        /// <summary>
        /// Holds the latest background thread; each scan or delete click replaces it, and
        /// btn_stop_Click joins only this one.
        /// </summary>
        private Thread worker = null;

        /// <summary>
        /// Holds the tracks queued by the last scan, shared by the worker that fills it and the
        /// context menu that reads its Count. It is created on the first scan and cleared, not
        /// replaced, on later ones.
        /// </summary>
        private ArrayList tracksToRemove = null;
        /// <summary>
        /// During a duplicate scan, maps each match key to the track kept so far for that key.
        /// </summary>
        private Dictionary<string, IITTrack> trackCollection = null;

        /// <summary>
        /// Record the kind and name of the source the last scan ran against; the dead-track scan
        /// always sets them to the library.
        /// </summary>
        private ITSourceKind deletion_source;
        private string ipod_name;

        /// <summary>
        /// Filled by ListViewPopulateSelIndicies with the row index of each selected item.
        /// </summary>
        ArrayList indicies = null;

        /// <summary>
        /// Each delegate matches one marshalling helper, so the helper can pass itself to Invoke
        /// and run again on the UI thread with the same arguments.
        /// </summary>
        delegate void UpdateLabelCallback(string text);
        delegate void SetupProgressCallback(int max);
        delegate void IncrementProgressCallback();
        delegate void AddTrackToListCallback(IITFileOrCDTrack fileTrack);
        delegate void AddSourceToListCallback(IITSource source);
        delegate void CompleteOperationCallback(string message);
        delegate void ClearTrackListCallback();
        delegate void ResetNoiPodCallback();
        delegate void RemoveItemFromListCallback(int index);
        delegate void ListViewPopulateSelIndiciesCallback();

        public Form1()
        {
            InitializeComponent();
            // KeyPreview is set in InitializeComponent, so key presses reach do_key even while a
            // child control has focus.
            this.KeyUp += new KeyEventHandler(do_key);
            this.FormClosing += new FormClosingEventHandler(Form1_FormClosing);
           
        }

        public void do_key(Object Sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            { // Ctrl+A selects all listed tracks.
                // Selecting is refused during a scan because the worker is still adding rows.
                if (listView1.Items.Count > 0 && _isLoading == false)
                {
                    foreach (ListViewItem item in this.listView1.Items)
                    {
                        item.Selected = true;
                    }
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Closing raises FormClosing, which first stops any running scan and waits for it.
                this.Close();
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The worker invokes on this form, so a running scan is stopped and waited for before
            // the form goes.
            btn_stop_Click(sender, e);
        }

        private void ListViewPopulateSelIndicies()
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (listView1.InvokeRequired)
            {
                ListViewPopulateSelIndiciesCallback d = new ListViewPopulateSelIndiciesCallback(ListViewPopulateSelIndicies);
                // Invoke blocks the calling worker until the UI thread has run the copy, so
                // indicies is already filled when this returns.
                this.Invoke(d, new object[] { });
            }
            else
            {
                foreach (ListViewItem item in listView1.SelectedItems)
                {
                    indicies.Add(item.Index);
                }
            }
        }

        private void RemoveItemFromList(int index)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (listView1.InvokeRequired)
            {
                RemoveItemFromListCallback d = new RemoveItemFromListCallback(RemoveItemFromList);
                this.Invoke(d, new object[] { index });
            }
            else
            {
                // Indices shift down after each removal, so removing several rows has to go from
                // the highest index to the lowest.
                listView1.Items.RemoveAt(index);
            }
        }

        private void IncrementProgress()
        {
            if (progressBar1.InvokeRequired)
            {
                IncrementProgressCallback d = new IncrementProgressCallback(IncrementProgress);
                this.Invoke(d, new object[] { });
            }
            else
            {
                // Adds Step, which SetupProgress sets to 1, to Value; the ProgressBar stops at
                // Maximum rather than going past it.
                progressBar1.PerformStep();
            }
        }

        private void UpdateLabel(string text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (label1.InvokeRequired)
            {
                UpdateLabelCallback d = new UpdateLabelCallback(UpdateLabel);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                label1.Text = text;
            }
        }

        /// <summary>
        /// Touches controls directly, so it has to run on the UI thread; workers reach it through
        /// CompleteOperation or ResetNoiPod. Stop is enabled exactly when the scan buttons are not.
        /// </summary>
        private void ToggleInterface(bool allowed)
        {
            btn_dead.Enabled = allowed;
            btn_dups.Enabled = allowed;
            btn_stop.Enabled = !allowed;
            // FindDeadTracks reads only the iTunes library, so in iPod mode the dead-track button
            // stays off even when the rest of the interface is enabled.
            if (radio_ipod.Checked)
            {
                btn_dead.Enabled = false;
            }
        }

        private void CompleteOperation(string message)
        {
            if (label1.InvokeRequired)
            {
                CompleteOperationCallback d = new CompleteOperationCallback(CompleteOperation);
                this.Invoke(d, new object[] { message });
            }
            else
            {
                // Runs on the UI thread, where UpdateLabel sets the text directly, then re-enables
                // the scan buttons and disables Stop.
                UpdateLabel(message);
                ToggleInterface(true);
            }
        }

        private void AddSourceToList(IITSource source)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (listView1.InvokeRequired)
            {
                AddSourceToListCallback d = new AddSourceToListCallback(AddSourceToList);
                this.Invoke(d, new object[] { source });
            }
            else
            {
                // Puts the name, kind, capacity and free space into the first four columns, whose
                // headers read Title, Artist, Album and Bit Rate.
                listView1.Items.Add(new ListViewItem(new string[] { source.Name, source.Kind.ToString(), source.Capacity.ToString(), source.FreeSpace.ToString() }));
            }
        }

        private void AddTrackToList(IITFileOrCDTrack fileTrack)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (listView1.InvokeRequired)
            {
                AddTrackToListCallback d = new AddTrackToListCallback(AddTrackToList);
                this.Invoke(d, new object[] { fileTrack });
            }
            else
            {
                // Cell order follows the six column headers: title, artist, album, bit rate, track
                // number and run time.
                listView1.Items.Add(new ListViewItem(new string[] { fileTrack.Name, fileTrack.Artist, fileTrack.Album, fileTrack.BitRate.ToString(), fileTrack.TrackNumber.ToString(), fileTrack.Time.ToString() }));
            }
        }

        private void ClearTrackList()
        {
            if (listView1.InvokeRequired)
            {
                ClearTrackListCallback d = new ClearTrackListCallback(ClearTrackList);
                this.Invoke(d, new object[] { });
            }
            else
            {
                listView1.Items.Clear();
                // Called by a stopping dead-track scan, so it also marks the label as stopped.
                label1.Text = "Stopped...";
            }
        }

        private void SetupProgress(int max)
        {
            if (progressBar1.InvokeRequired)
            {
                SetupProgressCallback d = new SetupProgressCallback(SetupProgress);
                this.Invoke(d, new object[] { max });
            }
            else
            {
                // Minimum, Value and Step all become 1, so a call with max N leaves room for N-1
                // steps before the bar is full; SetupProgress(1) collapses the range to the single
                // value 1.
                progressBar1.Maximum = max;
                progressBar1.Minimum = 1;
                progressBar1.Step = 1;
                progressBar1.Value = 1;
            }
        }

        private void ResetNoiPod()
        {
            if (radio_ipod.InvokeRequired)
            {
                ResetNoiPodCallback d = new ResetNoiPodCallback(ResetNoiPod);
                this.Invoke(d, new object[] { });
            }
            else
            {
                ToggleInterface(true);
            }
        }

        /// <summary>
        /// Warns when the major version, the part before the first dot, is below 8; for "7.6.2",
        /// items[0] is "7", so the message shows. A version string with no dot skips the check.
        /// </summary>
        private void CheckiTunesVersion()
        {
            iTunesAppClass app = new iTunesAppClass();
            string version = app.Version;
            string[] items = version.Split('.');
            bool outdated = false;
            if (items.Count() > 1)
            {
                int val = Int16.Parse(items[0]);
                if (val < 8)
                {
                    outdated = true;
                }
            }
            if (outdated)
            {
                MessageBox.Show("Please Upgrade your version of iTunes before running this app");
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            iTunesAppClass app = new iTunesAppClass();
            Thread.Sleep(500);
            CheckiTunesVersion();
            label1.Text = "Waiting...";
            // Checking the iTunes radio raises its CheckedChanged event, which enables the
            // dead-track button through AllowButtons.
            radio_itunes.Checked = true;
            // Title is forced on and locked, so every duplicate key contains at least the track
            // name and two tracks can match only if their names agree.
            check_title.Checked = true;
            check_title.Enabled = false;
            btn_stop.Enabled = false;
            _isLoading = false;
            ToggleInterface(true);
        }

        /// <summary>
        /// Only the dead-track button depends on the source choice; the radio handlers use this
        /// method so the button follows that choice.
        /// </summary>
        private void AllowButtons(bool allow)
        {
            btn_dead.Enabled = allow;
        }

        private void radio_itunes_CheckedChanged(object sender, EventArgs e)
        {
            AllowButtons(true);
        }

        private void radio_ipod_CheckedChanged(object sender, EventArgs e)
        {
            AllowButtons(false);
        }

        private void btn_dead_Click(object sender, EventArgs e)
        {
            // The flag is cleared before the thread starts, so a stop left over from the last scan
            // does not end this one at once.
            _shouldStop = false;
            ToggleInterface(false);
            listView1.Items.Clear();
            // FindDeadTracks runs off the UI thread and reaches the form only through the Invoke
            // helpers.
            worker = new Thread(FindDeadTracks);
            worker.Start();
        }

        private void FindDeadTracks()
        {
            _isLoading = true;
            iTunesAppClass app = new iTunesAppClass();
            // LibraryPlaylist holds the library's tracks, so this scan ignores the iPod radio.
            IITTrackCollection oCol = app.LibraryPlaylist.Tracks;
            int max = oCol.Count;
            int counter = 0;
            int count = 0;
            SetupProgress(max);

            if (tracksToRemove == null)
            {
                tracksToRemove = new ArrayList();
            }
            else
            {
                tracksToRemove.Clear();
            }
            // Reads positions Count down to 1; position 0 is never read.
            for (int index = max; index > 0; index--)
            {
                deletion_source = ITSourceKind.ITSourceKindLibrary;
                ipod_name = "Library";
                if (_shouldStop == false)
                {
                    IITTrack track1 = oCol[index];
                    counter++;
                    IncrementProgress();
                    UpdateLabel("Checking track # " + counter.ToString() + " - " + track1.Name);
                    // Tracks of any other kind are counted and shown in progress but are never
                    // listed.
                    if (track1.Kind == ITTrackKind.ITTrackKindFile)
                    {
                        IITFileOrCDTrack fileTrack = track1 as IITFileOrCDTrack;
                        // A file track whose Location is empty, or names a path that File.Exists
                        // does not find, counts as dead and is listed and queued.
                        if (fileTrack.Location == string.Empty)
                        {
                            count++;
                            AddTrackToList(fileTrack);
                            tracksToRemove.Add(fileTrack);
                        }
                        else
                        {
                            if (!File.Exists(fileTrack.Location))
                            {
                                count++;
                                AddTrackToList(fileTrack);
                                tracksToRemove.Add(fileTrack);
                            }
                        }
                    }
                }
                else
                {
                    // After a stop the loop keeps running down to 1, clearing the list on each
                    // remaining pass instead of reading tracks, and the summary below is skipped.
                    ClearTrackList();
                }
            }
            if (_shouldStop == false)
            {
                // With 1200 tracks read and 5 dead, this reads "Checked 1200 tracks and 5 dead
                // tracks found." until CompleteOperation replaces it with "Complete".
                UpdateLabel("Checked " + counter.ToString() + " tracks and " + count.ToString() + " dead tracks found.");
                SetupProgress(1);
                CompleteOperation("Complete");
            }

            // Cleared whether the scan finished or stopped.
            _isLoading = false;
        }

        private void btn_stop_Click(object sender, EventArgs e)
        {
            // Also called from FormClosing; when no worker was ever started, the wait loop is
            // skipped.
            _shouldStop = true;
            // The scan buttons come back only once the worker has seen the flag and ended, so a new
            // scan cannot clear the flag under it. Events are handled meanwhile, as the worker
            // invokes on this thread.
            while (worker != null && !worker.Join(10))
            {
                Application.DoEvents();
            }
            // Resetting after the join means the stopped worker can no longer post rows into the
            // cleared list.
            ToggleInterface(true);
            listView1.Items.Clear();
            label1.Text = "Stopped...";
            SetupProgress(0);
        }

        /// <summary>
        /// Returns true only when the title box is checked and the names differ when case is
        /// ignored; an unchecked box returns false, so that field never counts as a difference.
        /// </summary>
        private bool CheckTitle(IITTrack track, IITTrack track_compare)
        {
            if (check_title.Checked == false)
            {
                return false;
            }
            if (track.Name.ToLower() != track_compare.Name.ToLower())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool CheckArtist(IITTrack track, IITTrack track_compare)
        {
            if (check_artist.Checked == false)
            {
                return false;
            }
            if (track.Artist.ToLower() != track_compare.Artist.ToLower())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool CheckAlbum(IITTrack track, IITTrack track_compare)
        {
            if (check_album.Checked == false)
            {
                return false;
            }
            if (track.Album.ToLower() != track_compare.Album.ToLower())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Numeric fields are compared exactly; as with the text checks, an unchecked box yields
        /// false.
        /// </summary>
        private bool CheckTrack(IITTrack track, IITTrack track_compare)
        {
            if (check_track.Checked == false)
            {
                return false;
            }
            if (track.TrackNumber != track_compare.TrackNumber)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool CheckBitRate(IITTrack track, IITTrack track_compare)
        {
            if (check_bit.Checked == false)
            {
                return false;
            }
            if (track.BitRate != track_compare.BitRate)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool CheckTime(IITTrack track, IITTrack track_compare)
        {
            if (check_time.Checked == false)
            {
                return false;
            }
            if (track.Time != track_compare.Time)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the radio and the checkboxes from the worker thread, picks the iPod or library
        /// source kind, and scans the playlist that bears the same name as that source.
        /// </summary>
        private void FindDupTracks()
        {
            _isLoading = true;
            iTunesAppClass app = new iTunesAppClass();
            IITSourceCollection oSources = app.Sources;
            bool found_ipod = false;
            foreach (IITSource oSource in oSources)
            {
                if (oSource != null)
                {
                    ITSourceKind source_kind;
                    if (radio_ipod.Checked)
                    {
                        source_kind = ITSourceKind.ITSourceKindIPod;
                    }
                    else
                    {
                        source_kind = ITSourceKind.ITSourceKindLibrary;
                    }
                    // found_ipod is set for a source of the chosen kind in either mode, so in
                    // library mode the library itself satisfies it.
                    if (oSource.Kind == source_kind)
                    {
                        found_ipod = true;
                        deletion_source = source_kind;
                        // The source's main playlist is looked up by the source's own name; when
                        // no playlist has that name, the loop moves on to the next source.
                        IITPlaylist oPlaylist = oSource.Playlists.get_ItemByName(oSource.Name);
                        if (oPlaylist != null)
                        {
                            IITTrackCollection oCol = oPlaylist.Tracks;
                            int max = oCol.Count;
                            int counter = 0;
                            int count = 0;
                            // A fresh map is made for each scanned source, so keys from an earlier
                            // scan never match.
                            trackCollection = new Dictionary<string, IITTrack>();

                            if (tracksToRemove == null)
                            {
                                tracksToRemove = new ArrayList();
                            }
                            else
                            {
                                tracksToRemove.Clear();
                            }

                            SetupProgress(max);
                            ipod_name = oSource.Name;
                            // Non-file tracks are passed over without counting or progress, and
                            // the stop flag is read only on file tracks.
                            for (int index = max; index > 0; index--)
                            {
                                if (oCol[index].Kind == ITTrackKind.ITTrackKindFile)
                                {
                                    if (_shouldStop == false)
                                    {
                                        counter++;
                                        IncrementProgress();
                                        UpdateLabel("Checking track # " + counter.ToString() + " - " + oCol[index].Name);
                                        // The key joins the checked fields in the order artist,
                                        // title, album, track number, bit rate, run time, each
                                        // followed by a tab, so that one field cannot run into the
                                        // next. With artist "Band", title "Song", track 3 and bit
                                        // rate 192 checked, the key is "Band\tSong\t3\t192\t".
                                        string new_key = "";
                                        if (check_artist.Checked) { new_key += oCol[index].Artist + "\t"; }
                                        if (check_title.Checked) { new_key += oCol[index].Name + "\t"; }
                                        if (check_album.Checked) { new_key += oCol[index].Album + "\t"; }
                                        if (check_track.Checked) { new_key += oCol[index].TrackNumber.ToString() + "\t"; }
                                        if (check_bit.Checked) { new_key += oCol[index].BitRate.ToString() + "\t"; }
                                        if (check_time.Checked) { new_key += oCol[index].Time + "\t"; }
                                        // The first track with a given key is kept. A later track
                                        // with the same key goes through the Check chain, which
                                        // stores it under the key when a checked field differs and
                                        // otherwise treats it as a duplicate.
                                        if (!trackCollection.ContainsKey(new_key))
                                        {
                                            trackCollection.Add(new_key, oCol[index]);
                                        }
                                        else if (CheckTitle(oCol[index], trackCollection[new_key])
                                            || CheckArtist(oCol[index], trackCollection[new_key])
                                            || CheckAlbum(oCol[index], trackCollection[new_key])
                                            || CheckTrack(oCol[index], trackCollection[new_key])
                                            || CheckBitRate(oCol[index], trackCollection[new_key])
                                            || CheckTime(oCol[index], trackCollection[new_key])
                                            )
                                        {
                                            // don't exist - added to list!
                                            trackCollection.Add(new_key, oCol[index]);
                                        }
                                        else /*found a match*/
                                        {
                                            // On a match where the kept track has the higher bit
                                            // rate, the current track is queued for removal. Equal
                                            // bit rates take the else branch, where the current
                                            // track is kept and the one kept so far is queued.
                                            if (trackCollection[new_key].BitRate > oCol[index].BitRate)
                                            {
                                                // remove this track!
                                                count++;
                                                // The stored track stays the one kept for later
                                                // tracks with this key.
                                                tracksToRemove.Add(oCol[index]);
                                            }
                                            else
                                            {
                                                // replace with this track
                                                tracksToRemove.Add(trackCollection[new_key]);
                                                // The current track becomes the one later copies are
                                                // compared with. Copies at positions 5, 4 and 3 with
                                                // bit rates 192, 320 and 320 queue 5 and then 4 and
                                                // keep 3, so the kept copy has the highest bit rate
                                                // and, on a tie, the lowest position.
                                                trackCollection[new_key] = oCol[index];
                                                count++;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A stop discards the queued tracks, ends the scan's
                                        // loading state and returns at once, so nothing is listed
                                        // for a partial scan.
                                        tracksToRemove.Clear();
                                        SetupProgress(1);
                                        UpdateLabel("Stopped");
                                        _isLoading = false;
                                        return;
                                    }
                                }
                            }

                            // Queued tracks are listed only after the whole walk, so the bar is
                            // reset to their count and the rows appear together.
                            SetupProgress(tracksToRemove.Count);
                            for (int i = 0; i < tracksToRemove.Count; i++)
                            {
                                // The cast holds because only tracks of file kind were queued.
                                IITFileOrCDTrack t = (IITFileOrCDTrack)tracksToRemove[i];
                                UpdateLabel("Adding " + t.Name + " to list");
                                IncrementProgress();
                                AddTrackToList(t);
                            }
                            UpdateLabel("Checked " + counter.ToString() + " tracks and " + count.ToString() + " duplicate tracks found.");
                            SetupProgress(1);
                            // With 800 file tracks read and 12 queued, the label ends as
                            // "Complete: Checked 800 tracks and 12 duplicate tracks found."; count
                            // equals the number queued, since each queue step adds one.
                            CompleteOperation("Complete: Checked " + counter.ToString() + " tracks and " + count.ToString() + " duplicate tracks found.");
                            // Only the first source of the chosen kind that has a playlist of its
                            // own name is scanned; the break leaves the source loop.
                            break;
                        }
                    }
                }
                // Reached for each source passed over before the break, including a matching one
                // that has no playlist of its name.
                trackCollection = null;
            }
            // When no source of the chosen kind exists, the user is told and the buttons come back
            // through ResetNoiPod.
            if (!found_ipod)
            {
                MessageBox.Show("Could not find a connected iPod");
                ResetNoiPod();
            }
            _isLoading = false;
        }

        private void btn_dups_Click(object sender, EventArgs e)
        {
            _shouldStop = false;
            ToggleInterface(false);
            listView1.Items.Clear();
            worker = new Thread(FindDupTracks);
            worker.Start();
        }

        private void DeleteTracks()
        {
            // Runs on the worker thread started by the menu click and only shows this message.
            MessageBox.Show("This feature is only available in the paid version.");
        }

        private void deleteSongsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts DeleteTracks on a new worker with the scan buttons disabled and Stop enabled,
            // the same way the scans start.
            _shouldStop = false;
            ToggleInterface(false);
            worker = new Thread(DeleteTracks);
            worker.Start();
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // The tests run left to right, so with no row selected tracksToRemove is never read,
            // which matters because it stays null until the first scan. Every menu item is
            // switched on or off together.
            if (listView1.SelectedItems.Count > 0 && _isLoading == false && tracksToRemove.Count > 0)
            {
                foreach (ToolStripItem item in contextMenuStrip1.Items)
                {
                    item.Enabled = true;
                }

            }
            else
            {
                foreach (ToolStripItem item in contextMenuStrip1.Items)
                {
                    item.Enabled = false;
                }
            }
        }
    }
}
