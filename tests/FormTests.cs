/*
 * Drives Form1 through its tool bar buttons and checks its menus. A song written by Gp4Writer is
 * opened with Opening.Open, then Play and Stop are clicked. The tests check the player, the
 * measure under each track's cursor, the scroll position and Form1's private static status, which
 * is read by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GuitarTrainer.GUI;
using WMPLib;
using Xunit;
using static GuitarTrainer.Tests.Gp4Writer;

namespace GuitarTrainer.Tests
{
    public class FormTests
    {
        /// <summary>
        /// Single fails when the form has no tool strip, or more than one, or when no item or
        /// several items carry the text.
        /// </summary>
        private static ToolStripItem Button(Form1 form, string text)
        {
            return form.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == text);
        }

        private static string[] Texts(Menu menu)
        {
            return menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
        }

        // the measure (from 1) under the music cursor of each track
        private static int[] Cursors(SongPanel sp)
        {
            // A cursor is over measure m when that measure's left edge in the track panel (its
            // parent's left plus its own) equals the cursor's left plus LeftOffset, which undoes
            // the shift MusicCursor applies. Single fails when no measure matches, or more than
            // one does.
            return Enumerable.Range(0, sp.NumberOfTracks).Select(t =>
            {
                TrackPanel tp = sp.getTrackPanel(t);
                MusicCursor cursor = tp.Controls.OfType<MusicCursor>().Single();
                Assert.True(cursor.Visible);
                return 1 + Enumerable.Range(0, tp.NumberOfBars).Single(m =>
                {
                    BarMTP bar = tp.getTablatureBar(m);
                    return bar.Parent.Left + bar.Left == cursor.Left + cursor.LeftOffset;
                });
            }).ToArray();
        }

        private static short Status()
        {
            // The field is private and static, so GetValue takes null for the instance.
            return (short)typeof(Form1).GetField("currStatus", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void StartOpensForm1WithItsMenusToolBarAndSkin()
        {
            using (Form1 form = new Form1())
            {
                Assert.Equal(new[] { "File", "Help" }, Texts(form.Menu));
                Assert.Equal(new[] { "Open", "Exit" }, Texts(form.Menu.MenuItems[0]));
                Assert.Equal(new[] { "About" }, Texts(form.Menu.MenuItems[1]));
                Assert.Equal(new[] { "Play", "Stop" }, form.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.NotNull(Form1.clefs[0]);
                Assert.NotNull(Form1.silences[6]);
            }
        }

        [Fact]
        public void PlayPlaysTheMp3AndWalksTheCursorToTheLastMeasureAndStopStopsIt()
        {
            SynchronizationContext previous = SynchronizationContext.Current;
            // Puts a Windows Forms context on this thread so that callbacks posted to it run when
            // the message loop below is pumped; the finally block restores the previous context.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (Form1 form = new Form1())
            {
                WindowsMediaPlayer player = Opening.Open(form, TwoTracks(2400), "song.mp3");
                SongPanel sp = form.Controls.OfType<SongInternalFrame>().Single().SongPanel;
                try
                {
                    Button(form, "Play").PerformClick();
                    Assert.True(player.Playing);
                    Assert.Equal("song.mp3", player.URL);
                    Assert.Equal(new[] { 1, 1 }, Cursors(sp));
                    // Pumps messages for up to 10 seconds until track 1 reaches measure 3. At 2400
                    // beats a minute (40 a second), measure 3 starts after 8 quarter notes, about
                    // 0.2 s.
                    DateTime end = DateTime.Now.AddSeconds(10);
                    while (Cursors(sp)[0] < 3 && DateTime.Now < end)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    // Both tracks' cursors must be on measure 3 together.
                    Assert.Equal(new[] { 3, 3 }, Cursors(sp));
                }
                finally
                {
                    Button(form, "Stop").PerformClick();
                    SynchronizationContext.SetSynchronizationContext(previous);
                }
                Assert.False(player.Playing);
                Assert.Equal(Form1.NOT_PLAYING, Status());
            }
        }

        [Fact]
        public void TheViewFollowsTheCursor()
        {
            // One 4/4 track of six measures. The first measure holds sixteen sixteenths on string
            // 1, frets 0 to 15, so it is drawn wide; each of the five measures after it holds one
            // whole note.
            Gp4Writer w = new Gp4Writer().Song("Wide", 30, 6, 1).Byte(0x03, 4, 4).Byte(0, 0, 0, 0, 0)
                .Track("Guitar", 0, 64, 59, 55, 50, 45, 40).Int(16);
            for (int i = 0; i < 16; i++)
            {
                w.Beat(2, S(1)).Note(i);
            }
            for (int m = 1; m < 6; m++)
            {
                w.Int(1).Beat(WHOLE, S(1)).Note(m);
            }
            using (Form1 form = new Form1())
            {
                Opening.Open(form, w.ToArray(), "song.mp3");
                SongInternalFrame sif = form.Controls.OfType<SongInternalFrame>().Single();
                // Calls the private progress handler directly with values 5 and then 6, rather
                // than waiting for playback at tempo 30.
                MethodInfo progress = typeof(Form1).GetMethod("backgroundWorker1_ProgressChanged", BindingFlags.NonPublic | BindingFlags.Instance);
                try
                {
                    Button(form, "Play").PerformClick();
                    Assert.Equal(0, sif.AutoScrollPosition.X);
                    progress.Invoke(form, new object[] { null, new System.ComponentModel.ProgressChangedEventArgs(5, null) });
                    progress.Invoke(form, new object[] { null, new System.ComponentModel.ProgressChangedEventArgs(6, null) });
                    // AutoScrollPosition is negative once the panel has scrolled, so an X below 0
                    // means the view moved right.
                    Assert.True(sif.AutoScrollPosition.X < 0);
                }
                finally
                {
                    Button(form, "Stop").PerformClick();
                }
            }
        }

        [Fact]
        public void PlayAndStopWithNoFileOpenDoNothing()
        {
            using (Form1 form = new Form1())
            {
                // With no song frame open, Play leaves the status at NOT_PLAYING and Stop adds no
                // control.
                int controls = form.Controls.Count;
                Button(form, "Play").PerformClick();
                Assert.Equal(Form1.NOT_PLAYING, Status());
                Button(form, "Stop").PerformClick();
                Assert.Equal(controls, form.Controls.Count);
            }
        }
    }
}
