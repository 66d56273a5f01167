/*
 * Lays out one track's bars side by side as child controls and sizes the panel to fit them. addBar
 * fills the list in measure order, the Track setter sets the line count and line span, and the
 * Measures setter hands each bar its measure. Layout then places the bars from left to right and
 * sets the panel to MinimumSize. The DisplayOptions object is held by reference, so the setters
 * that forward to it change it for every other holder of the same instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GuitarTrainer.GuitarProComponents;

namespace GuitarTrainer.GUI
{
    /// <summary>
    /// The staff of one track: its bars, one per measure, from left to right.
    /// </summary>
    class BarPanel : Panel
    {
        /// <summary>
        /// Static, so every panel instance shares these fonts.
        /// </summary>
        public static readonly Font notesFont = new Font(FontFamily.GenericSansSerif, 7);
        public static readonly Font timeSignatureFont = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
        public static readonly Font measureNumberFont = new Font(FontFamily.GenericSansSerif, 7);
        public static readonly Font repeatFont = new Font(FontFamily.GenericSansSerif, 7);

        /// <summary>
        /// Number of staff lines, taken from the track's string count.
        /// </summary>
        public int lines;
        /// <summary>
        /// Distance from the first line to the last: with 6 strings and LineSpacing 10, (6 - 1) *
        /// 10 = 50.
        /// </summary>
        public int h;

        private DisplayOptions displayOptions;
        private List<Bar> bars = new List<Bar>();

        public BarPanel(DisplayOptions displayOptions)
        {
            this.displayOptions = displayOptions;
        }

        public void addBar(Bar bar)
        {
            // List order is measure order, so getBar and the Measures setter find bars by the
            // order they were added; adding the bar as a control makes it draw and take part in
            // layout.
            bars.Add(bar);
            Controls.Add(bar);
        }

        /// <summary>
        /// The bar of a measure, from 0.
        /// </summary>
        public Bar getBar(int index)
        {
            return bars[index];
        }

        /// <summary>
        /// Throws InvalidCastException when the bar at index is not a BarMTP.
        /// </summary>
        public void setMeasureTrackPair(int index, GPMeasureTrackPair mtp)
        {
            ((BarMTP)bars[index]).MeasureTrackPair = mtp;
        }

        /// <summary>
        /// Where the music cursor stands over a measure (from 1) in this panel.
        /// </summary>
        public MusicCursorPosition getMusicCursorPosition(int measure, MusicCursor musicCursor)
        {
            // Bar Left and Top are only current after layout; measure counts from 1, so measure 1
            // is bars[0].
            PerformLayout();
            Bar bar = bars[measure - 1];
            MusicCursorPosition mcp = bar.getMusicCursorPosition(musicCursor);
            // Turns the bar-local point into panel coordinates: a bar at Left 120 with a point of
            // (15, 8) gives (135, 8).
            mcp.Point = new Point(bar.Left + mcp.Point.X, bar.Top + mcp.Point.Y);
            return mcp;
        }

        // the bars are laid out once the song is drawn and the panel shows
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PerformLayout();
        }

        // the bars at their own widths, and this panel as large as they are
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Bars 100 and 80 wide go at x 0 and x 100, all at y 0.
            int x = 0;
            foreach (Bar bar in bars)
            {
                bar.SetBounds(x, 0, bar.getWidth(), bar.getHeight());
                x += bar.Width;
            }
            // The panel becomes the sum of the bar widths by the tallest bar height, or 0 by 0
            // with no bars.
            Size = MinimumSize;
        }

        public override Size MinimumSize
        {
            get
            {
                int width = 0;
                int height = 0;
                foreach (Bar bar in bars)
                {
                    width += bar.getWidth();
                    height = Math.Max(height, bar.getHeight());
                }
                return new Size(width, height);
            }
        }

        public int H
        {
            get { return h; }
        }

        public bool ExtendTop
        {
            get { return displayOptions.ExtendTop; }
            set { displayOptions.ExtendTop = value; }
        }

        public bool ExtendBottom
        {
            get { return displayOptions.ExtendBottom; }
            set { displayOptions.ExtendBottom = value; }
        }

        public Color BackgroundColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public Color ForegroundColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        public int NoteSpacing
        {
            get { return displayOptions.NoteSpacing; }
            set { displayOptions.NoteSpacing = value; }
        }

        public GPTrack Track
        {
            set
            {
                lines = value.NumberOfStrings;
                h = (lines - 1) * displayOptions.LineSpacing;
            }
        }

        public List<GPMeasure> Measures
        {
            set
            {
                for (int i = 0; i < bars.Count; i++)
                {
                    // value needs at least as many measures as there are bars, or it throws. Bar i
                    // - 1 got its measure in the previous pass, so the comparison sees both
                    // measures, and the first bar always shows its time signature.
                    bars[i].Measure = value[i];
                    bars[i].DisplayTimeSignature = i == 0 || !bars[i].equalTimeSignature(bars[i - 1]);
                }
            }
        }
    }
}
