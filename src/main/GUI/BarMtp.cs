/*
 * Lays out and paints one measure-track pair as a left-to-right row of beats in a Windows Forms
 * control, leaving string heights, notes, rests and effects to subclasses. Every horizontal
 * position comes from calculateWidthOfBeat, so the bar width, the painted beat positions and the
 * music-cursor lookups all share one width rule. Painting walks the beats with a DrawnBeatInfo
 * cursor that hands out each beat's notes in turn and counts drawn effects across the whole
 * measure. The first paint also sets FontAscent and clears the AddSilence and AddEONs flags.
 */
using GuitarTrainer.GuitarProComponents;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GuitarTrainer.GUI
{
	/// <summary>
	/// This class is derived from the java class BarMtp
	/// <remarks>
	/// Created: 21 avr. 2004
	/// </remarks>
	/// </summary>
	abstract class BarMtp : Bar
	{
		/// <summary>
		/// Floor for the bar width; setting MinDuration lowers the floor to a tenth of this, 5.
		/// </summary>
		private const int MIN_WIDTH = 50;
		private bool addEONs;
		private int fontAscent;
		private GPMeasureTrackPair mtp;
		private GPDuration minDuration;
		private int minWidth;

		protected BarMtp(DisplayOptions currentDispOps, BarPanel bp)
			:base(currentDispOps, bp)
		{
			mtp = null;
			// Both flags stay true until the first drawMeasureTrackPair finishes, then stay false.
			AddSilence = true;
			addEONs = true;
			minWidth = MIN_WIDTH;
			minDuration = GPDuration.SIXTY_FOURTH;
			this.Visible = true;
		}
		
		/// <summary>
		/// While null, painting draws nothing and calculateWidth returns its argument unchanged;
		/// snapX and getMusicCursorPosition(int) expect it to be set.
		/// </summary>
		public GPMeasureTrackPair MeasureTrackPair { protected get { return mtp; } set { mtp = value; } }
		
		protected int FontAscent { get { return fontAscent; } }
		
		/// <summary>
		/// A null value is ignored and changes neither field.
		/// </summary>
		public GPDuration MinDuration { set
		{
			if (value == null)
			{
				return;
			}
			minDuration = value;
			minWidth = MIN_WIDTH / 10;
		}}
		
		public int MinWidth { set { minWidth = value; } }
		protected bool AddEONs { get { return addEONs; } }
		
		protected bool AddSilence { get; private set; }
		
		/// <summary>
		/// produce the width of one beat
		/// </summary>
		protected int calculateWidthOfBeat(GPBeat beat)
		{
			GPDuration dr;
			int w;
			int diff;
			int mult;
			
			w = 0;
			// A null beat has width 0, which drawMeasureTrackPair relies on before its first beat.
			if (beat != null)
			{
				dr = beat.Duration;
				// mult becomes 2 raised to diff, and stays 1 when diff is zero or negative.
				// Example: diff 2 with NoteSpacing 10 gives w = 40.
				diff = minDuration.getIndex() - dr.getIndex();
				mult = 1;
				for (int i = 0; i < diff; i++)
				{
					mult *= 2;
				}
				w = mult * DispOptions.NoteSpacing;
				
				// Dotted beats gain half their width with integer division: 40 becomes 60, 15
				// becomes 22.
				if (beat.DottedNotes)
				{
					w += w / 2;
				}
			}
			return w;
		}
		
		/// <summary>
		/// produces the width of the beats
		/// </summary>
		private int calculateWidth(IList<GPBeat> beats)
		{
			GPBeat beat;
			int i;
			int w;
			int value = 0;
			
			for (i = 0; i < beats.Count; i++)
			{
				beat = beats[i];
				w = calculateWidthOfBeat(beat);
				value += w;
			}
			return value;
		}

		/// <summary>
		/// produces the width of a measure track pair
		/// </summary>
		public override int calculateWidth(int inc)
		{
			// Adds half a NoteSpacing of padding on each side of the summed beat widths; inc 0,
			// NoteSpacing 10 and beats of 40 and 20 give 70, then the minWidth floor applies only
			// when a pair is set.
			int w = inc;
			if (mtp != null)
			{
				List<GPBeat> beats = mtp.Beats;
				if (beats != null)
				{
					w += DispOptions.NoteSpacing / 2;
					
					w += calculateWidth(beats);
					
					w += DispOptions.NoteSpacing / 2;
				}
				if (w < minWidth)
				{
					w = minWidth;
				}
			}
			return w;
		}
		
		/// <summary>
		/// returns the minimum value of a silence depending on the beats of this instance
		/// </summary>
		public GPDuration minDurationOfBeats()
		{
			GPDuration dr;
			GPDuration minDur;
			int i;
			GPBeat beat;
			
			// Keeps any duration comparing lower than the current minimum, so a null or empty beat
			// list yields WHOLE.
			minDur = GPDuration.WHOLE;
			if (mtp != null)
			{
				List<GPBeat> beats = mtp.Beats;
				if (beats != null)
				{
					for (i = 0; i < beats.Count; i++)
					{
						beat = beats[i];
						dr = beat.Duration;
						if (dr.compareTo(minDur) < 0)
						{
							
							minDur = dr;
						}
					}
				}
			}
			return minDur;
		}
  
        /// <summary>
        /// Cursor over one beat's notes plus a running count of drawn effects; drawMeasureTrackPair
        /// makes one instance per paint.
        /// </summary>
        class DrawnBeatInfo
        {
            private List<GPNote> notes;
            private int noteIndex;
		    private int eonIndex;
		
		    public DrawnBeatInfo()
		    {
			    notes = null;
			    noteIndex = 0;
			    eonIndex = 0;
		    }

            /// <summary>
            /// A new list restarts reading at its first note, but eonIndex is not reset, so it
            /// keeps counting across beats.
            /// </summary>
            public List<GPNote> Notes { set { notes = value; noteIndex = 0; } }
		
		    /// <summary>
		    /// Each read returns the next note and advances, so reads must not exceed the list's
		    /// length; returns null when no list is set.
		    /// </summary>
		    public GPNote Note 
		    {
			    get
		        {
			        GPNote note = null;
			        if (notes != null)
			        {
			            note = notes[noteIndex];
			            noteIndex++;
			        }
			        return note;
		        }
		    }
		
		    public int EONIndex { get { return eonIndex; } set { eonIndex = value; } }
        }

		/*
		* Dessine l'accord x , les y sont calculés en fonction de spacing
		*
		* @param g le graphics utilisé pour le rendu
		* @param currentX la distance x jusqu'à l'accord
		* @param beat l'accord à dessiner
		*/
		private void drawBeat(Graphics g, int currentX, GPBeat beat, DrawnBeatInfo pbi)
		{
			bool drawrhythm = true;
			GPNote note;
			int shift;
            // The k-th played string found, scanning from 6 down to 0, receives the k-th note from
            // pbi, so beat.Notes must follow that order; the rhythm mark is drawn once, at the
            // first played string.
            for (int s = 6; s >= 0; s--)
            {
                if (beat.isStringPlayed(s))
                {
				    shift = calculateHeightOfString(s);
				    if (drawrhythm)
				    {
					    drawRhythm(g, currentX, beat);
					    drawrhythm = false;
				    }
				    note = pbi.Note;
				    // Only notes carrying effects advance EONIndex, so it numbers effect-bearing
				    // notes across the whole measure.
				    if (note.Effects != null)
				    {
					    drawEffects(currentX, shift, note.Effects, pbi.EONIndex, beat);
					    pbi.EONIndex++;
				    }
				    Color fretColor = DispOptions.FretColors.getColor(beat.Duration);
				    drawNote(g, currentX, shift, note, fretColor);
			    }
            }
		}
		
		private void drawRhythm(Graphics g, int x, GPBeat beat)
		{
			GPDuration dr = beat.Duration;
			if (dr.Equals(GPDuration.WHOLE))
			{
			    return;
			}
			int y = DispOptions.TopOffset + BPanel.H + 2 * DispOptions.LineSpacing;
			Color col = DispOptions.RhythmColors.getColor(dr);

			Brush brush = new SolidBrush(col);
			Pen pen = new Pen(brush);
			
			// Only a dotted beat produces visible output: a 1x1 rectangle 2 pixels right of and
			// below (x, y); whole notes return earlier with nothing.
			if (beat.DottedNotes)
			{
				g.DrawRectangle(pen, new Rectangle(x + 2, y + 2, 1, 1));
			}
			pen.Dispose();
			brush.Dispose();
		}
		
        protected abstract int calculateHeightOfString(int s);

        protected abstract void drawNote(Graphics g, int currentX, int y, GPNote note, Color noteColor);

        protected abstract void drawSilence(int currX, GPBeat beat, int contSilences);

        protected abstract void drawEffects(int currX, int y, GPEffectsOnNote eon, int countEON, GPBeat beat);

		/// <summary>
		/// returns, the the x value of the left of the BarMtp
		/// </summary>
		private int calculateXMin()
		{
			// Matches the two half-NoteSpacing paddings counted in calculateWidth, giving the left
			// edge of the first beat for cursor lookups.
			int calculateXMin = XMin;
			calculateXMin += DispOptions.NoteSpacing / 2;
			calculateXMin += DispOptions.NoteSpacing / 2;
			return calculateXMin;
		}
		
		/// <summary>
		/// returns, the musicCusorPosition where the current song of the musicCursor is painting
		/// </summary>
		public override MusicCursorPosition getMusicCursorPosition(MusicCursor musicCursor)
		{
			Point p;
			int margin;
			
			p = new Point(0, 1);
			margin = musicCursor.LeftOffset;
			
			var toReturn = new MusicCursorPosition();
			toReturn.Point = p;
			// Spans the whole bar plus the cursor margin on both sides; BeatNum 0 means no
			// particular beat.
			toReturn.Width = getWidth() + 2 * margin;
			toReturn.setSong(mtp);
			toReturn.Control = this;
			toReturn.BeatNum = 0;
			
			return toReturn;
		}
		
		/// <summary>
		/// returns, the musicCusorPosition
		/// </summary>
		public override MusicCursorPosition snapX(int xx, MusicCursor musicCursor)
		{
			bool found;
			int xMin;
			int pos;
			Point p;
			MusicCursorPosition toReturn;
			int margin;
			int index;
			int x;
			GPBeat beat;
			int w;
			int nx;
			
			found = false;
			xMin = calculateXMin();
			pos = 0;
			p = new Point(0, 2);
			toReturn = new MusicCursorPosition();
			margin = musicCursor.LeftOffset;
			if (mtp.Beats.Count > 0)
			{
				index = 1;
				x = xx + margin;
				foreach (GPBeat item in mtp.Beats)
				{
					if (found)
					{
						break;
					}
					beat = item;
					w = calculateWidthOfBeat(beat);
					nx = pos + w;
					// A beat matches when x lies in [pos + xMin, nx + xMin], and a shared edge
					// goes to the earlier beat. Example: xMin 20 with widths 40 and 40 sends x 60
					// to beat 1 and x 61 to beat 2.
					if ((pos + xMin <= x) && !(x > nx + xMin))
					{
						found = true;
						toReturn.setSong(beat);
						toReturn.BeatNum = index;
						toReturn.Control = this;
					}
					// These also run for the matched beat before the next iteration breaks, so
					// Point and Width describe it; index makes BeatNum 1-based.
					p.X = pos + xMin;
					toReturn.Point = p;
					toReturn.Width = w;
					pos = nx;
					index++;
				}
			}
			// With no match, or no beats, the whole-bar position from the other overload is
			// returned.
			if (!found) toReturn = getMusicCursorPosition(musicCursor);
			return toReturn;
		}
		
		/// <summary>
		/// Position of the music cursor at the mtp
		/// </summary>
		/// <param name="beat">the current beat</param>
		public override MusicCursorPosition getMusicCursorPosition(int beat)
		{
			MusicCursorPosition toReturn = new MusicCursorPosition();
			Point p;
			GPBeat currbeat;
			int i;
			int w;
			
            p = new Point();
			if (mtp.Beats.Count > 0)
			{
				p.X = calculateXMin();
				
				currbeat = null;
				w = 0;
				i = 0;
				foreach (GPBeat item in mtp.Beats)
				{
					// Sums the widths of the first beat beats, so X ends at their right edge.
					// Example: xMin 20, widths 40 and 60, beat 2 give X 120, Width 60, BeatNum 2;
					// beat 0 gives X 20, a null beat and Width 0.
					if (!(i < beat))
					{
						break;
					}
					currbeat = item;
					w = calculateWidthOfBeat(currbeat);
					p.X += w;
					i++;
				}
				p.Y = 1;
				toReturn.Point = p;
				toReturn.setSong(currbeat);
				toReturn.BeatNum = i;
				toReturn.Width = w;
			}
			return toReturn;
		}
		
		/// <summary>
		/// draw the measure (track pair) as measure
		/// </summary>
		private void drawMeasureTrackPair(Graphics g)
		{
			if (mtp == null)
			{
			    return;
			}
			List<GPBeat> beats = mtp.Beats;
			GPBeat beat;
			int index;
			int j;
			float fontHeight;
			Font f;
			GPBeat prevbeat;
			
			DrawnBeatInfo pbi;
			Point p1;
			
			f = BarPanel.notesFont;
			fontHeight = f.GetHeight(g);
			// Scales the font's cell ascent from design units to pixels for this Graphics;
			// FontAscent stays 0 until the first paint.
			fontAscent = (int)(fontHeight / f.FontFamily.GetLineSpacing(f.Style) * f.FontFamily.GetCellAscent(f.Style));
			
			prevbeat = null;
			index = 0;
			pbi = new DrawnBeatInfo();
			p1 = new Point(0, 0);
			p1.X = calculateMinX();
			for (j = 0; j < beats.Count; j++) 
			{
				beat = beats[j];
				pbi.Notes = beat.Notes;
				// Advancing by the previous beat's width places each beat at its own left edge;
				// the first beat adds nothing.
				p1.X += calculateWidthOfBeat(prevbeat);
				// drawing of one beat or a silence
				if (beat.IsRestBeat)
				{
					// index counts only rest beats, telling drawSilence how many rests came before
					// this one.
					drawSilence(p1.X, beat, index);
					drawRhythm(g, p1.X, beat);
					index++;
				}
				else
				{
					drawBeat(g, p1.X, beat, pbi);
				}
				
				prevbeat = beat;
			}
			AddSilence = false;
			addEONs = false;
		}

        protected override void OnPaint(PaintEventArgs e)
        {
			base.OnPaint(e);
			if (mtp != null) drawMeasureTrackPair(e.Graphics);
        }

        /// <summary>
		/// returns, the value of the left border of a barmtp
		/// </summary>
		private int calculateMinX()
		{
			// Equals calculateXMin plus 10, so painted beats start 10 pixels right of the
			// positions the cursor methods compute.
			int calculateMinX = XMin;
			calculateMinX += DispOptions.NoteSpacing / 2;
			calculateMinX += DispOptions.NoteSpacing / 2;
			return calculateMinX + 10;
		}
	}
}
