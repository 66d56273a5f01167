/*
 * Lays out a song as one TrackPanel per track, each holding one bar per measure, and keeps the
 * bars of each measure in step across tracks. readPieceFromFile must run first, since drawPiece
 * reads piece. On its first call, and after a view change, drawPiece builds the panels through
 * addTrackMeasures and addTrackPanel. It then hands each panel its measure/track pairs and calls
 * alignBars to share durations and widths per measure. Every loop over panels uses
 * getFirstTrackPanel and getNextTrackPanel, which share the count field. Option setters raise
 * viewChanged or spacingChanged so that the next drawPiece redoes only that work.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GuitarTrainer.GUI
{
    using GP4InputStream = GuitarTrainer.GP4File.GP4InputStream;
    using GPSong = GuitarTrainer.GuitarProComponents.GPSong;
    using GPTrack = GuitarTrainer.GuitarProComponents.GPTrack;
    using GPMeasure = GuitarTrainer.GuitarProComponents.GPMeasure;
    using GPMeasureTrackPair = GuitarTrainer.GuitarProComponents.GPMeasureTrackPair;
    using GPDuration = GuitarTrainer.GuitarProComponents.GPDuration;

    class SongPanel : FlowLayoutPanel
    {
        /// <summary>
        /// Pixel size given to each measure and each track; 10 measures and 3 tracks size the panel
        /// to 2050 by 330.
        /// </summary>
        private const int measureWidthExt = 205;
        private const int trackHeightExt = 110;

        private GPSong piece;
        private List<GPMeasure> measures; 
        private int numberOfMeasures;
        private List<GPTrack> tracks;
        private int numberOfTracks;
        /// <summary>
        /// Cursor shared by getFirstTrackPanel and getNextTrackPanel; each loop resets it, so one
        /// panel loop run inside another would throw off the outer loop.
        /// </summary>
        private int count;
        /// <summary>
        /// False until panels are built; changeView clears it so that drawPiece builds them again.
        /// </summary>
        private bool hasTracks;

        private bool viewChanged;
        private bool spacingChanged;
 
        private DisplayOptions displayOptions;
        private MusicCursorPosition musicCursorPosition;

        private Form1 superParent;

        /// <summary>
        /// Makes its own DisplayOptions and keeps the form so addTrackMeasures can resize it;
        /// spacingChanged starts true so the first alignBars does its work.
        /// </summary>
        public SongPanel(Form1 f1)
        {
            displayOptions = new DisplayOptions();
            this.BackColor = Color.White;
            numberOfMeasures = 0;
            numberOfTracks = 0;
            hasTracks = false;
            measures = null;
            viewChanged = false;
            spacingChanged = true;
            superParent = f1;
        }

        /// <summary>
        /// Uses the given options, and superParent stays null, so no form is resized; a null
        /// argument shows a message and ends the process.
        /// </summary>
        public SongPanel(DisplayOptions dispOps)
        {
            if (dispOps != null)
            {
                this.BackColor = Color.White;
                numberOfMeasures = 0;
                numberOfTracks = 0;
                hasTracks = false;
                measures = null;
                viewChanged = false;
                spacingChanged = true;
                displayOptions = dispOps;
            }
            else
            {
                MessageBox.Show("Error setting display options (null object) (SongPanel constructor)");
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Only sets left-to-right flow and a 3D border; it adds no controls.
        /// </summary>
        private void addScrollPanel()
        {
            this.FlowDirection = FlowDirection.LeftToRight;
            this.BorderStyle = BorderStyle.Fixed3D;
        }

        /// <summary>
        /// Removes every child control, which here are the TrackPanels.
        /// </summary>
        private void removeScrollPanel()
        {
            Controls.Clear();
        }

        /// <summary>
        /// Does nothing unless viewChanged is set; it then clears hasTracks so the next drawPiece
        /// rebuilds panels, and sets spacingChanged because the new bars must be aligned again.
        /// </summary>
        public void changeView()
        {
            if (viewChanged)
            {
			    if (displayOptions.MultiTrackView)
			    {
                    addScrollPanel();
			    }
                else
                {
                    removeScrollPanel();
                }
				hasTracks = false;
                spacingChanged = true;
                viewChanged = false;
            }
        }

        private int linesOnTop = 2;
        private int linesOnBottom = 3;

        /// <summary>
        /// The pairs are handed out on every call, but alignBars skips its work unless
        /// spacingChanged is set.
        /// </summary>
        public void drawPiece() 
        {
            if (hasTracks)
            {
                changeView();
            }
            if (!hasTracks)
            {
                addTrackMeasures();
                hasTracks = true;
            }
            setMeasuresTracksPairs();
            alignBars();
        }

        /// <summary>
        /// Passes the same arguments 1, 1 and false to setMusicCursor on every panel.
        /// </summary>
        public void musicCursorsAlign()
        {
            TrackPanel f = getFirstTrackPanel();
            while (f != null) {
                f.setMusicCursor(1, 1, false);
                f = getNextTrackPanel();
            }
        }

        public void makeMusicCursorVisible(bool b) 
        {
            TrackPanel f = getFirstTrackPanel();
            while (f != null)
            {
                f.MusicCursorVisible = b;
                f = getNextTrackPanel();
            }
        }

        public void enableMusicCursor(bool b)
        {
            TrackPanel f = getFirstTrackPanel();
            while (f != null)
            {
                f.MusicCursorProcessingEvents = b;
                f = getNextTrackPanel();
            }
        }

        private void multiTrackViewChanged()
        {
            viewChanged = true;
            changeView();
        }

        /// <summary>
        /// measures must be loaded first, since a null list ends the process; the panel gets one
        /// bar per measure. Only in multi-track view is it added to Controls, so otherwise the
        /// panel iteration helpers will not find it.
        /// </summary>
        private void addTrackPanel(GPTrack track)
        {
            TrackPanel tp = new TrackPanel(displayOptions, musicCursorPosition);
            if (tp != null)
            {
                if (measures != null)
                {
                    tp.Track = track;
		            tp.addBar(measures.Count);
                    tp.Measures = measures;
                }
                else
                {
                    MessageBox.Show("measures cannot be null (addTrackPanel()) (SongPanel.cs");
                    Environment.Exit(0);
                }

			    if (displayOptions.MultiTrackView)
			    {
				    this.Controls.Add(tp);
				    tp.Visible = true;
			    }
			    else
			    {
				    tp.AutoScroll = true;
			    }
            }
            else
            {
                MessageBox.Show("The track pair was null (addTrackPanel()) (SongPanel.cs)");
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// An index at or past numberOfTracks ends the process; outside multi-track view the result
        /// is null.
        /// </summary>
        public TrackPanel getTrackPanel(int index)
        {
            TrackPanel t = null;
            if (index < numberOfTracks)
            {
                if (displayOptions.MultiTrackView)
                {
                    t = (TrackPanel)Controls[index];
                }
            }
            else
            {
                MessageBox.Show("problem in getTrackPanel() (SongPanel.cs");
                Environment.Exit(0);
            }
            return t;
        }

        /// <summary>
        /// Resets count to 0; outside multi-track view it returns null, which ends every panel loop
        /// at once. With no child controls the indexer throws, and the catch shows the error and
        /// exits.
        /// </summary>
        public TrackPanel getFirstTrackPanel()
        {
            TrackPanel t = null;
            count = 0;
            try
            {
                if (displayOptions.MultiTrackView)
                {
                    t = (TrackPanel)Controls[count];
                }
            }
            catch (ArgumentOutOfRangeException e)
            {
                MessageBox.Show("index out of range: " + e + "\n\ngetFirstTrackPanel() (SongPanel.cs)");
                Environment.Exit(0);
            }
            return t;
        }

        /// <summary>
        /// Advances count and returns null once it reaches numberOfTracks; with 3 tracks the calls
        /// give panels 1 and 2, then null.
        /// </summary>
        public TrackPanel getNextTrackPanel()
        {
            TrackPanel t = null;
            count++;
            if (count < numberOfTracks)
            {
                if (displayOptions.MultiTrackView)
                {
                    t = (TrackPanel)Controls[count];
                }
                else
                {
                    MessageBox.Show("problem in getNextTrackPanel() (SongPanel.cs");
                    Environment.Exit(0);
                }
            }
            return t;
        }

        /// <summary>
        /// Starts from WHOLE and keeps any duration of bar m that compares less, so WHOLE comes
        /// back when no panel is found.
        /// </summary>
        private GPDuration minDurationOfMeasure(int m)
        {
            TrackPanel t = getFirstTrackPanel();
            BarMTP barMTP;
            GPDuration min = GPDuration.WHOLE;
            while (t != null)
            {
                barMTP = t.getTablatureBar(m);
                GPDuration d = barMTP.minDurationOfBeats();
                if (d.compareTo(min) < 0)
                {
                    min = d;
                }
                t = getNextTrackPanel();
            } 
            return min;
        }

        /// <summary>
        /// Writes the same duration to bar m of every panel, so that bar shares one spacing basis
        /// across tracks.
        /// </summary>
        private void setMinDuration(GPDuration minDuration, int m)
        {
            TrackPanel t = getFirstTrackPanel();
            BarMTP barMTP;
            while (t != null)
            {
                barMTP = t.getTablatureBar(m);
                barMTP.MinDuration = minDuration;
                t = getNextTrackPanel();
            }
        }

        private void setMinWidth(int min, int m)
        {
            TrackPanel t = getFirstTrackPanel();
            BarMTP barMTP;
            while (t != null)
            {
                barMTP = t.getTablatureBar(m);
                barMTP.MinWidth = min;
                t = getNextTrackPanel();
            }
        }

        /// <summary>
        /// Widest bar m over all panels, 0 when there are none; widths 180 and 240 give 240, which
        /// setMinWidth then gives to both bars.
        /// </summary>
        private int getMaxWidth(int m)
        {
            TrackPanel t = getFirstTrackPanel();
            Bar bar;
            int max = 0;

            while (t != null)
            {
                bar = t.getTablatureBar(m);
                max = Math.Max(max, bar.getWidth());
                t = getNextTrackPanel();
            }
            return max;
        }

        /// <summary>
        /// By default each measure gets the smallest duration across its own tracks; with
        /// MinPieceSpacing the smallest over the whole piece is first collected and then applied to
        /// every measure. Widths are read in a separate pass, after all durations are set. Clearing
        /// spacingChanged makes repeat calls cheap.
        /// </summary>
        public void alignBars()
        {
            if (spacingChanged)
            {
                GPDuration minDur;
                GPDuration minPieceDur = GPDuration.WHOLE;

                for (int m = 0; m < numberOfMeasures; m++)
                {
                    minDur = minDurationOfMeasure(m);
                    if (displayOptions.MinPieceSpacing)
                    {
                        if (minDur.compareTo(minPieceDur) < 0)
                        {
                            minPieceDur = minDur;
                        }
                    }
                    else
                    {
                        setMinDuration(minDur, m);
                    }
                }
                if (displayOptions.MinPieceSpacing)
                {
                    for (int m = 0; m < numberOfMeasures; m++)
                    {
                        setMinDuration(minPieceDur, m);
                    }
                }
                for (int m = 0; m < numberOfMeasures; m++)
                {
                    setMinWidth(getMaxWidth(m), m);
                }
                spacingChanged = false;
            }
        }

        /// <summary>
        /// The pair list is read measure by measure with one entry per track, so index = m *
        /// numberOfTracks + t; with 2 tracks, measure 1 of track 0 takes entry 2. A null list is
        /// skipped and nothing is assigned.
        /// </summary>
        private void setMeasuresTracksPairs()
        {
            List<GPMeasureTrackPair> mtps = piece.getMeasuresTracksPairs();
            if (mtps != null)
            {
                TrackPanel f;
                int pairIndex = 0;
                for (int m = 0; m < numberOfMeasures; m++)
                {
                    f = this.getFirstTrackPanel();
                    while (f != null)
                    {
                        f.setMeasureTrackPair(m, mtps[pairIndex]);
                        f = getNextTrackPanel();
                        pairIndex++;
                    }
                }
            }
        }
 
        /// <summary>
        /// measures is fetched only once and kept, while tracks are fetched on each call. With no
        /// measures or no tracks, no panel is added and the size works out to 0.
        /// </summary>
        private void addTrackMeasures()
        {
            if (measures == null)
            {
                measures = piece.getMeasures();
            }
            if (measures != null)
            {
                numberOfMeasures = measures.Count;
                if (numberOfMeasures > 0)
                {
                    tracks = piece.getTracks();
                    if (tracks != null)
                    {
                        numberOfTracks = tracks.Count;

                        if (numberOfTracks > 0)
                        {
                            for (int i = 0; i < numberOfTracks; i++)
                            {
                                addTrackPanel(tracks[i]);
                            }
                        }
                    }
                }
            }
            this.Width = measureWidthExt * numberOfMeasures;
            this.Height = numberOfTracks * trackHeightExt;
            if (superParent != null)
            {
                superParent.Width = measureWidthExt * numberOfMeasures;
                superParent.Height = numberOfTracks * trackHeightExt;
            }
        }

        /// <summary>
        /// Stops at the first changed panel; false when there is no panel.
        /// </summary>
        public bool hasChanged() 
        {
            bool changed = false;
            TrackPanel tp = getFirstTrackPanel();
            while (!changed && tp != null)
            {
                changed = tp.Changed;
                tp = getNextTrackPanel();
            }
            return changed;
        }

		/// <summary>
		/// A null stream returns false and leaves piece as it was; an IOException shows the stack
		/// trace and ends the process.
		/// </summary>
		public Boolean readPieceFromFile(GP4InputStream inStr)
		{
			if (inStr != null)
			{
				try
				{
                    piece = inStr.readPiece();
					return true;
				}
				catch (System.IO.IOException ioe)
				{
					MessageBox.Show(ioe.StackTrace + "\n\nreadPieceFromFile() (SongPanel.cs");
					Environment.Exit(0);
				}
			}
			return false;
		}
 
		/// <summary>
		/// Spacing is flagged for redoing only when the value actually changes.
		/// </summary>
		public bool MinPieceSpacing 
		{
			get 
			{
				return displayOptions.MinPieceSpacing;
			}
			set 
			{
				if (value != displayOptions.MinPieceSpacing)
				{
					displayOptions.MinPieceSpacing = value;
                    spacingChanged = true;
				}
			}
		}

		public void toggleMinPieceSpacing()
		{
			displayOptions.toggleMinPieceSpacing();
            spacingChanged = true;
		}

        /// <summary>
        /// No flag is set here, so drawPiece does not redo any work for this toggle.
        /// </summary>
        public void toggleDisplayOfUnsupportedEffects()
        {
            displayOptions.toggleDisplayOfUnsupportedEffects();

        }

		/// <summary>
		/// Pushes the new colour setting to every panel at once rather than waiting for drawPiece.
		/// </summary>
		public void toggleSingleMusicCursorColor()
		{
			displayOptions.toggleSingleMusicCursorColor();
            SingleColorMusicCursor = displayOptions.SingleMusicCursorColor;
		}

		/// <summary>
		/// Both event handling and visibility of the cursor follow DisplayMusicCursor.
		/// </summary>
		public void toggleViewMusicCursor()
		{
			displayOptions.toggleViewMusicCursor();
            enableMusicCursor(displayOptions.DisplayMusicCursor);
			makeMusicCursorVisible(displayOptions.DisplayMusicCursor);
		}

		public void toggleMultiTrackView()
		{
			displayOptions.toggleMultiTrackView();
            multiTrackViewChanged();
		}

		public GPSong Piece
		{
			get
			{
				return piece;
			}
		}

		public bool MultiTrackView 
		{
			get 
			{
				return displayOptions.MultiTrackView;
			}
			set 
			{
				if (value != displayOptions.MultiTrackView)
				{
					displayOptions.MultiTrackView = value;
                    multiTrackViewChanged();
				}
			}
		}

		public DisplayOptions DisplayOptions 
		{
			get 
			{
				return displayOptions;
			}
            // The offsets are added to the object's current values, so each assignment grows them
            // again; with LineSpacing 8, TopOffset rises by 16 and BottomOffset by 24.
            set
            {
                displayOptions = value;
                displayOptions.TopOffset += linesOnTop * displayOptions.LineSpacing;
                displayOptions.BottomOffset += linesOnBottom * displayOptions.LineSpacing;
                addScrollPanel();
            }
		}

		public int NoteSpacing
		{
			// Reads the first panel only, and gives -1 when there is none.
			get
			{
                TrackPanel tp = getFirstTrackPanel();
                if (tp != null)
                {
                    return tp.NoteSpacing;
                }
                return -1;
			}
			set
			{
			    // Values of zero or less are ignored.
			    if (value > 0)
			    {
                    TrackPanel tp = getFirstTrackPanel();
					while (tp != null)
					{
						tp.NoteSpacing = value;
						tp = getNextTrackPanel();
					}
				}
            }
        }

		public bool SingleColorMusicCursor 
		{
			set 
			{
				TrackPanel tp = getFirstTrackPanel();
				while (tp != null)
				{
					tp.setMusicCursorSingleColor(value);
					tp = getNextTrackPanel();
				}
			}
		}

        public int NumberOfTracks
        {
            get
            {
                return numberOfTracks;
            }
            // Changes the bound used by getNextTrackPanel and getTrackPanel without adding or
            // removing panels.
            set
            {
                numberOfTracks = value;
            }
        }

        public int NumberOfMeasures
        {
            get
            {
                return numberOfMeasures;
            }
            set 
            {
                numberOfMeasures = value;
            }
        }
    }
}
