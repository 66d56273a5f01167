/*
 * Moves a track panel's music cursor as playback timer events arrive. Only the event at beat 1,
 * division 1 of a measure moves the cursor. The measure is then remembered, so the next move can
 * pass both the new measure and the previous one.
 */
using System;
using System.Windows.Forms;

using GuitarTrainer;
using GuitarTrainer.Sound;

namespace GuitarTrainer.GUI
{
    class MusicCursorScroller : IPerformanceTimerListener
    {
        private TrackPanel tp;
        private int prevMeasure;
        private bool scroll;

        public MusicCursorScroller(TrackPanel tp, bool scrollTrack)
        {
            if (tp != null)
            {
                this.tp = tp;
                // A value of -1 means no measure has been shown yet.
                this.prevMeasure = -1;
                scroll = scrollTrack;
            }
            else
            {
                MessageBox.Show("TrackPanel passed is null (MusicCursorScroller.cs constructor");
                Environment.Exit(0);
            }
        }

        public void onTimer(PerformanceTimerEvent timerEvent)
        {
            if (timerEvent.Beat == 1 && timerEvent.Division == 1)
            {
                tp.setMusicCursor(timerEvent.Measure, prevMeasure, scroll);
                prevMeasure = timerEvent.Measure;
            }
        }

        public void run() { }
    }
}
