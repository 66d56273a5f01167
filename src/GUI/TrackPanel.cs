/*
 * Hosts one track's tablature view: a clef label on the left, then a BarPanel holding the bars,
 * with a MusicCursor laid over the bars. Callers add bars, then supply measures, measure/track
 * pairs and the track, which the panel passes on to the BarPanel. During playback, setMusicCursor
 * moves the cursor and returns a rectangle the caller can scroll into view. Every horizontal
 * offset uses the same sum of left margin, clef width and the clef-to-bar gap, so arrange,
 * MinimumSize and setMusicCursor must change together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GuitarTrainer.Interfaces;
using GuitarTrainer.GuitarProComponents;
using GuitarTrainer.Sound;

namespace GuitarTrainer.GUI
{
	class TrackPanel : Panel
	{
		private static int CURSOR_LAYER = 99;

		int leftMargin = 0;
		int rightMargin = 15;
		int spaceBetweenClefAndBar = 5;

		Label trebleLabel;
		bool changed;
		BarPanel tablaturePanel;
		int numberOfBars;
		Size clefSize;
		DisplayOptions displayOptions;
		MusicCursor tablatureMusicCursor;
		GPTrack track;
		bool musicCursorsProcessingEvents;

		public TrackPanel ()
			: base ()
		{
			displayOptions = new DisplayOptions ();
			track = null;
			musicCursorsProcessingEvents = true;
			this.BackColor = Color.White;

			trebleLabel = new Label ();
			trebleLabel.Image = Form1.clefs [0];

			tablaturePanel = new BarPanel (displayOptions);
			numberOfBars = 0;
			arrange ();
			tablaturePanel.ExtendTop = false;
			tablaturePanel.ExtendBottom = false;
			tablaturePanel.BackgroundColor = Color.White;
			tablaturePanel.ForegroundColor = Color.Black;
			tablatureMusicCursor = new MusicCursor (tablaturePanel);
			Controls.Add (tablaturePanel);
			tablaturePanel.Visible = true;
			Controls.Add (tablatureMusicCursor);
		}

		/// <summary>
		/// Unlike the default constructor, this one leaves the BarPanel background unset, fixes its
		/// size at 680 x 90 and shows the cursor only if the options ask for it.
		/// </summary>
		public TrackPanel (DisplayOptions displayOptions, MusicCursorPosition musicCursorPosition)
			: base ()
		{
			if (displayOptions != null) {
				this.displayOptions = displayOptions;
				track = null;
				musicCursorsProcessingEvents = true;
				this.BackColor = Color.White;

				trebleLabel = new Label ();
				trebleLabel.Image = Form1.clefs [0];

				tablaturePanel = new BarPanel (displayOptions);
				numberOfBars = 0;
				arrange ();
				tablaturePanel.ExtendTop = false;
				tablaturePanel.ExtendBottom = false;
				tablaturePanel.ForegroundColor = Color.Black;
				tablatureMusicCursor = new MusicCursor (tablaturePanel);
				tablatureMusicCursor.Visible = displayOptions.DisplayMusicCursor;
				Controls.Add (tablaturePanel);
				tablaturePanel.Size = new Size (680, 90);
				tablaturePanel.Visible = true;
				Controls.Add (tablatureMusicCursor);
			} else {
				MessageBox.Show ("DisplayOptions passed is null. TrackPanel() (TrackPanel.cs)");
				System.Environment.Exit(0);
			}
		}

		/// <summary>
		/// Places the clef and the bar area using the BarPanel's minimum size, so it reflects bars
		/// added before the call.
		/// </summary>
		private void arrange ()
		{
			Size tablatureV = tablaturePanel.MinimumSize;

			// The clef size is read from the label once and kept; a zero size marks it as not yet
			// measured.
			if (((clefSize.Height == 0) && (clefSize.Width == 0))) {
				clefSize = trebleLabel.PreferredSize;
			}

			// Centres the clef vertically: a 90-pixel-high bar area and a 60-pixel clef give clefY
			// = 15.
			int clefY = (tablatureV.Height - clefSize.Height) / 2;

			trebleLabel.SetBounds (leftMargin, clefY, clefSize.Width, clefSize.Height);

			int barX = leftMargin + trebleLabel.Width + spaceBetweenClefAndBar;

			tablaturePanel.SetBounds (barX, 1, tablatureV.Width, tablatureV.Height);
		}

		/// <summary>
		/// Adds n bars, marking only the first and last; n = 1 gives one bar that is both, and n
		/// below 1 adds nothing.
		/// </summary>
		public void addTablatureBar (int n)
		{
			if (n >= 1) {
				BarTablature bt;

				bt = new BarTablature (displayOptions, tablaturePanel);
				bt.IsFirstBar = true;
				bt.IsLastBar = (n == 1);
				tablaturePanel.addBar (bt);

				// For n = 3 the loop runs once (i = 1), so one middle bar is added and Width grows
				// by 680 just once.
				if (n >= 2) {
					for (int i = 1; i < (n - 1); i++) {
						bt = new BarTablature (displayOptions, tablaturePanel);
						tablaturePanel.addBar (bt);
						Width += 680;
					}

					bt = new BarTablature (displayOptions, tablaturePanel);
					bt.IsLastBar = true;
					tablaturePanel.addBar (bt);
				}
			}
		}

		/// <summary>
		/// NumberOfBars counts what was asked for, including values of n below 1 that add no bars.
		/// </summary>
		public void addBar (int n)
		{
			addTablatureBar (n);

			numberOfBars += n;
		}

		public bool MusicCursorProcessingEvents {
			get {
				return musicCursorsProcessingEvents;
			}
			set {
				musicCursorsProcessingEvents = value;
			}
		}

		public bool MusicCursorVisible {
			get {
				return tablatureMusicCursor.Visible;
			}
			set {
				tablatureMusicCursor.Visible = value;
			}
		}

		public override Size MinimumSize {
			get {
				Size TrackPanelV;
				Size tablatureV = tablaturePanel.MinimumSize;
				int w = leftMargin + clefSize.Width + spaceBetweenClefAndBar +
				        tablatureV.Width + rightMargin;
				int h = tablatureV.Height;
		
				TrackPanelV = new Size (w, h);

				return TrackPanelV;
			}
		}

		public int LeftMargin {
			get {
				return leftMargin;
			}
			set {
				leftMargin = value;
			}
		}

		public int NoteSpacing {
			get {
				return tablaturePanel.NoteSpacing;
			}
			set {
				tablaturePanel.NoteSpacing = value;
			}
		}

		public GPTrack Track {
			get {
				return track;
			}
			// The track is stored before the colour is set, because a per-track cursor colour
			// reads track.Color.
			set {
				track = value;
				setMusicCursorSingleColor (displayOptions.SingleMusicCursorColor);
				tablaturePanel.Track = value;
			}
		}

		/// <summary>
		/// With singleColor false the cursor takes the track's RGB colour, and the configured
		/// colour is used when that colour is white or cannot be built; this branch needs a
		/// non-null track.
		/// </summary>
		public void setMusicCursorSingleColor (bool singleColor)
		{
			Color borderColor = displayOptions.MusicCursorColor;

			if (!singleColor) {
				GPColor gpc = track.Color;
				try {
					borderColor = Color.FromArgb (gpc.red, gpc.green, gpc.blue);
				} catch (Exception) {
					borderColor = Color.White;
				}

				if (borderColor.ToArgb () == Color.White.ToArgb ()) {
					borderColor = displayOptions.MusicCursorColor;
				}
			}

			tablatureMusicCursor.BorderColor = borderColor;
		}

		public int NumberOfBars {
			get {
				return numberOfBars;
			}
		}

		public bool Changed {
			get {
				return changed;
			}
			set {
				changed = value;
			}
		}

		public List<GPMeasure> Measures {
			set {
				tablaturePanel.Measures = value;
			}
		}

		public void setMeasureTrackPair (int measureNum, GPMeasureTrackPair mtp)
		{
			tablaturePanel.setMeasureTrackPair (measureNum, mtp);
		}

		/// <summary>
		/// Moves the cursor to a measure and returns its earlier bounds, changed for scrolling:
		/// moving forward from X = 100, width 40 gives X = 390; moving back keeps X and sets the
		/// width to 1.
		/// </summary>
		public Rectangle setMusicCursor (int measureNum, int prevMeasure, bool scroll)
		{
			MusicCursorPosition mcp = tablaturePanel.getMusicCursorPosition(measureNum, tablatureMusicCursor);
			Point position = mcp.Point;
			Rectangle bounds = tablatureMusicCursor.Bounds;
			bool visibility = tablatureMusicCursor.Visible;

			// The BarPanel reports positions in its own coordinates, so the clef area is added to
			// map them onto this panel.
			position.X += leftMargin + trebleLabel.Width + spaceBetweenClefAndBar;

			mcp.Point = position;

			// A visible cursor is hidden while it is repositioned and shown again afterwards.
			if (visibility) {
				tablatureMusicCursor.Visible = false;
			}

			if (scroll) {
				if (measureNum > prevMeasure) {
					bounds.X += bounds.Width + 250;
				} else {
					bounds.Width = 1;
				}
			}

			tablatureMusicCursor.MusicCursorPosition = mcp;

			if (visibility) {
				tablatureMusicCursor.Visible = true;
			}

			return bounds;
		}

		/// <summary>
		/// A bar that is not a BarMTP makes the cast throw, which shows a message and ends the
		/// process; a null bar passes through as null.
		/// </summary>
		public BarMTP getTablatureBar (int measure)
		{
			Bar baseBar = tablaturePanel.getBar(measure);
			BarMTP bar = null;

			try {
				bar = (BarMTP) baseBar;
			}
			catch (Exception) {
				MessageBox.Show ("Error casting bar to barmtp getTablatureBar() (TrackPanel.cs)");
				System.Environment.Exit(0);
			}

			return bar;
		}
	}
}
