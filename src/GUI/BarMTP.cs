/*
 * Extends the bar with the beats of one measure-track pair. Each beat gets a horizontal slot:
 * NoteSpacing times 2 raised to how far the beat's duration index lies below the minimum
 * duration's index. These slot widths drive the bar width, the cursor position by beat number, and
 * snapping a clicked x to a beat. Painting first runs the base staff drawing, which sets XMin,
 * then walks the beats left to right drawing rests or each played string's note, effects and
 * rhythm mark through abstract methods that subclasses implement. PaintedBeatInfo carries the note
 * cursor and a running effects count between these calls.
 */
using System;

using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using GuitarTrainer.GuitarProComponents;

using GuitarTrainer;

namespace GuitarTrainer.GUI
{
    abstract class BarMTP : Bar
    {
        /// <summary>
        /// Default lower bound on bar width in pixels; it becomes 5 once MinDuration is set.
        /// </summary>
        public const int MIN_WIDTH = 50;

        /// <summary>
        /// Cursor over the notes of the beat being painted, plus a count of the effects drawn so
        /// far.
        /// </summary>
        public class PaintedBeatInfo
        {
            private List<GPNote> notes;
            private int noteIndex;
            private int eonIndex;

            public PaintedBeatInfo()
            {
                this.notes = null;
                this.noteIndex = 0;
                this.eonIndex = 0;
            }

            /// <summary>
            /// Assigning a list restarts the note cursor at 0 but leaves EONIndex alone, so the
            /// effects count carries on across beats.
            /// </summary>
            public List<GPNote> Notes
            {
                set
                {
                    this.notes = value;
                    this.noteIndex = 0;
                }
                get
                {
                    return this.notes;
                }
            }

            /// <summary>
            /// Returns the current note and advances the cursor, so each read gives the next note.
            /// Returns null when no list is set.
            /// </summary>
            public GPNote Note
            {
                get
                {
                    GPNote note = null;
                    if (this.notes != null)
                    {
                        note = notes[noteIndex];
                        this.noteIndex++;
                    }
                    return note;
                }
            }

            public int NoteIndex
            {
                set
                {
                    this.noteIndex = value;
                }
                get
                {
                    return this.noteIndex;
                }
            }

           public int EONIndex
            {
                set
                {
                    this.eonIndex = value;
                }
                get
                {
                    return this.eonIndex;
                }
            }
        }

        /// <summary>
        /// Both flags are cleared once a full pass over the beats finishes painting.
        /// </summary>
        private bool addSilence;
        private bool addEONs;
        private int fontAscent;
        /// <summary>
        /// Reset to -1 at the start of each beat-painting pass.
        /// </summary>
        private int lastNumHorizLine;
        private GPMeasureTrackPair mtp;

        /// <summary>
        /// The duration given a base slot of one NoteSpacing; every step down in duration index
        /// from it doubles the slot.
        /// </summary>
        private GPDuration minDuration;
        /// <summary>
        /// Floor applied by calculateWidth(int) when a measure-track pair is set.
        /// </summary>
        private int minWidth;

        private Color prevColor = Color.Black;
        private Color nextColor = Color.Black;

        public abstract int calculateHeightOfString(int s);
        public abstract void drawRhythmHorLine(Graphics g, int x, int lowest,
            int n, GPBeat prev, Color prevColor);
        public abstract void drawNote(Graphics g, int currentX, int y, GPNote note, Color noteColor);
        public abstract void drawSilence(Graphics g, int currX, GPBeat beat, int contSilences);
        public abstract void drawEffects(Graphics g, int currX, int y, GPEffectsOnNote eon, int countEON, GPBeat beat);

        public BarMTP(DisplayOptions currentDispOps, BarPanel bp)
            : base(currentDispOps, bp)
        {
            this.mtp = null;
            addSilence = true;
            addEONs = true;
            minWidth = BarMTP.MIN_WIDTH;
            this.minDuration = GPDuration.SIXTY_FOURTH;

            this.Visible = true;
        }

        /// <summary>
        /// Returns a position covering the whole bar: origin (0,1), the bar width plus the cursor's
        /// left offset on both sides, beat number 0, and the whole pair as its target.
        /// </summary>
        public override MusicCursorPosition getMusicCursorPosition(MusicCursor musicCursor)
        {
            Point p = new Point(0, 1);

            MusicCursorPosition mcp = new MusicCursorPosition();
            mcp.Point = p;
            mcp.Width = this.getWidth() + 2 * musicCursor.LeftOffset;
            mcp.setSong(this.mtp);
            mcp.Control = this;
            mcp.BeatNum = 0;
            return mcp;
        }

        /// <summary>
        /// Maps a click x to the beat whose slot contains it. The x is shifted by the cursor's left
        /// offset and compared against slots that start at calculateXMin. A slot includes both
        /// ends, so an x on a boundary picks the earlier beat. Beats are numbered from 1. When
        /// nothing matches, or there are no beats, it returns the whole-bar position instead.
        /// </summary>
        public override MusicCursorPosition snapX(int xx, MusicCursor musicCursor)
        {
            bool success = false;

            GPBeat currBeat;
            int curr, prevInc;
            int minX = this.calculateXMin();
            int currPos = 0;

            Point p = new Point();
            p.Y = 2;

            MusicCursorPosition mcp = new MusicCursorPosition();
            int leftOff = musicCursor.LeftOffset;
            if(this.mtp.Beats.Count > 0)
            {
                int currBeatNum = 1;
                int xxx = xx + leftOff;

                foreach (GPBeat beat in this.mtp.Beats)
                {
                    if (success)
                    {
                        break;
                    }
                    currBeat = beat;
                    prevInc = this.calculateWidthOfBeat(currBeat);
                    curr = currPos + prevInc;
                    success = minX + currPos <= xxx && (xxx <= (curr + minX));
                    if (success)
                    {
                        mcp.setSong(currBeat);
                        mcp.BeatNum = currBeatNum;
                        mcp.Control = this;
                    }
                    // Point and Width follow each beat tested. After a match the loop stops on the
                    // next pass, so they keep the matching beat's values.
                    p.X = minX + currPos;

                    mcp.Point = p;
                    mcp.Width = prevInc;
                    currPos = curr;

                    currBeatNum++;
                }
            }
            if (!success)
            {
                mcp = this.getMusicCursorPosition(musicCursor);
            }
            return mcp;
        }

        /// <summary>
        /// Walks the first `beat` beats adding up their widths, so X is calculateXMin plus those
        /// widths and Width is the last counted beat's width. For beat 0 nothing is added: X is
        /// calculateXMin, the target beat is null and Width is 0. A value above the beat count
        /// stops at the last beat. With no beats the position keeps its defaults.
        /// </summary>
        public override MusicCursorPosition getMusicCursorPosition(int beat)
        {
            MusicCursorPosition mcp = new MusicCursorPosition();
            Point p = new Point();

            if (this.mtp.Beats.Count > 0)
            {
                p.X = this.calculateXMin();
                GPBeat currBeat = null;
                int currPos = 0;
                int currBeatNum = 0;
                foreach (GPBeat gpBeat in this.mtp.Beats)
                {
                    if (currBeatNum >= beat)
                    {
                        break;
                    }
                    currBeat = gpBeat;
                    currPos = this.calculateWidthOfBeat(currBeat);
                    p.X += currPos;
                    currBeatNum++;
                }
                p.Y = 1;
                mcp.Point = p;
                mcp.setSong(currBeat);
                mcp.BeatNum = currBeatNum;
                mcp.Width = currPos;

            }
            return mcp;
        }

        /// <summary>
        /// XMin from the last base paint plus NoteSpacing, added as two halves.
        /// </summary>
        private int calculateXMin()
        {
            int xMin = this.XMin;
            xMin += DispOptions.NoteSpacing / 2;
            xMin += DispOptions.NoteSpacing / 2;
            return xMin;
        }

        /// <summary>
        /// True for any non-null beat list, including an empty one.
        /// </summary>
        public bool hasBeats()
        {
            bool result = false;
            if (this.mtp != null)
            {
                result = this.mtp.Beats != null;
            }
            return result;
        }

        /// <summary>
        /// A dotted beat adds half its width. Example: with an index difference of 2 and
        /// NoteSpacing 10, the width is 4 × 10 = 40, or 60 when dotted. A null beat has width 0,
        /// which the painting loop relies on for its first step.
        /// </summary>
        public int calculateWidthOfBeat(GPBeat beat)
        {
            GPDuration duration;

            int toret = 0;
            if (beat != null)
            {
                int mult, diff;
                duration = beat.Duration;
                diff = this.minDuration.getIndex() - duration.getIndex();
                mult = 1;
                // Doubles once per index step; a zero or negative difference leaves mult at 1.
                for (int i = 0; i < diff; i++)
                {
                    mult *= 2;
                }

                toret = mult * this.DispOptions.NoteSpacing;

                if (beat.dottedNotes)
                {
                    toret += toret / 2;
                }
            }

            return toret;
        }

        public int calculateWidth(List<GPBeat> beats)
        {
            int toret = 0;
            foreach(GPBeat beat in beats)
            {
                toret += this.calculateWidthOfBeat(beat);
            }

            return toret;
        }

        /// <summary>
        /// Adds the decoration width, half a NoteSpacing of padding on each side and all beat
        /// slots, then raises the total to minWidth. Example: inc 17, NoteSpacing 10 and slots of
        /// 40 and 20 give 17 + 5 + 60 + 5 = 87. Without a measure-track pair, inc is returned
        /// without the floor.
        /// </summary>
        public override int calculateWidth(int inc)
       {
           int width = inc;
            if (this.mtp != null)
            {
                List<GPBeat> currentBeats = this.mtp.Beats;
                if (currentBeats != null)
                {
                    width += this.DispOptions.NoteSpacing / 2;
                    width += this.calculateWidth(currentBeats);

                    width += this.DispOptions.NoteSpacing / 2;

                }

                if (width < this.minWidth)
                {
                    width = this.minWidth;
                }
            }
            return width;
        }

        /// <summary>
        /// Keeps the shortest beat duration found by compareTo. With no pair, no beat list or an
        /// empty list the result is WHOLE.
        /// </summary>
        public GPDuration minDurationOfBeats()
        {
            GPDuration minD = GPDuration.WHOLE;
            if (this.mtp != null)
            {
                GPDuration duration;
                GPBeat beat;
                List<GPBeat> currentBeats = this.mtp.Beats;
                if (currentBeats != null)
                {
                    for (int i = 0; i < currentBeats.Count; i++)
                    {
                        beat = currentBeats[i];
                        duration = beat.Duration;
                        if (duration.compareTo(minD) < 0)
                        {
                            minD = duration;
                        }
                    }
                }
            }
            return minD;
        }

        /// <summary>
        /// Whole notes get nothing. For a dotted beat of any other duration, a 1 px square is drawn
        /// in the duration's rhythm color, 2 px right of x, at y = TopOffset + BPanel.H +
        /// 2*LineSpacing + 2.
        /// </summary>
        public void drawRhythm(Graphics g, int x, int y, Color c, GPBeat beat, GPBeat prev, GPBeat next)
        {
            int yy;
                
            GPDuration duration = beat.Duration;
            if (!duration.equals(GPDuration.WHOLE))
            {
                int offset = this.DispOptions.TopOffset + this.BPanel.H + 2 * this.DispOptions.LineSpacing;
                int index = duration.getIndex();
                if (index == 1)
                {
                    yy = offset - this.DispOptions.LineSpacing;
                }
                else
                {
                    yy = y;
                }

                Brush brush;

                Color colorToUse = this.DispOptions.RhythmColors.getColor(duration);
                brush = new SolidBrush(colorToUse);

                Pen p = new Pen(brush);

                if (beat.DottedNotes)
                {
                    g.DrawRectangle(p, new Rectangle(x + 2, offset + 2, 1, 1));
                }
                p.Dispose();
                brush.Dispose();
            }
        }

        /// <summary>
        /// Visits string numbers 6 down to 0 and takes one note from pbi for each played string, so
        /// the beat's note list must follow that order. The rhythm mark is drawn once, at the first
        /// played string found. Effects are drawn before the note and advance pbi.EONIndex. The
        /// fret color depends on the beat's duration.
        /// </summary>
        public void drawBeat(Graphics g, int currentX, Color prevColor, GPBeat beat, GPBeat prev, GPBeat next, PaintedBeatInfo pbi)
        {
            int currentY;
            GPNote note;
            bool isBeat;
            bool first = true;
            for (int string_no = 6; string_no >= 0; string_no--)
            {

                isBeat = beat.isStringPlayed(string_no);
                if (isBeat)
                {
                    currentY = this.calculateHeightOfString(string_no);

                    if (first)
                    {
                        this.drawRhythm(g, currentX, currentY, prevColor, beat, prev, next);
                        first = false;
                    }
                    note = pbi.Note;
                    if (note.Effects != null)
                    {
                        this.drawEffects(g, currentX, currentY, note.Effects, pbi.EONIndex, beat);
                        pbi.EONIndex++;
                    }
                    Color fretColor = this.DispOptions.FretColors.getColor(beat.Duration);
                    this.drawNote(g, currentX, currentY, note, fretColor);

                    
                }

            }
        }

        /// <summary>
        /// Returns the beat after currBeat, or null when currBeat is the last of the first max
        /// beats.
        /// </summary>
        public GPBeat nextBeat(List<GPBeat> beats, int currBeat, int max)
        {
            GPBeat toret = null;
            if (currBeat + 1 < max)
            {
                toret = beats[currBeat + 1];
            }
            return toret;
        }

        /// <summary>
        /// Same origin as calculateXMin plus 10 px; beat painting starts here, while cursor
        /// positions use calculateXMin.
        /// </summary>
        private int calculateMinX()
        {
            int minX = this.XMin;
            minX += this.DispOptions.NoteSpacing / 2;
            minX += this.DispOptions.NoteSpacing / 2;
            return minX + 10;
        }

        /// <summary>
        /// Before each beat, currX advances by the previous beat's width, which is 0 on the first
        /// pass because prev is null. Rest beats go to drawSilence, with a rest count that is never
        /// reset between beats, and then to drawRhythm; other beats go to drawBeat. One
        /// PaintedBeatInfo is reused, with its note list swapped for each beat.
        /// </summary>
        private void drawMeasureTrackPair(Graphics g)
        {

            if (mtp != null)
            {
                PaintedBeatInfo pbi;
                GPBeat currentBeat, nextBeat, prev;
                int currX, index, max, contSilences;
                List<GPBeat> beats;
                Font font = BarPanel.notesFont;
                float size = font.GetHeight(g);
                // Pixel ascent of the notes font, stored for subclasses through FontAscent.
                fontAscent = (int)(size / font.FontFamily.GetLineSpacing(font.Style)
                    * font.FontFamily.GetCellAscent(font.Style));

                prev = null;
                lastNumHorizLine = -1;
                contSilences = 0;

                beats = this.mtp.Beats;
                pbi = new PaintedBeatInfo();
                currX = this.calculateMinX();
                for (max = beats.Count, index = 0; index < max; index++)
                {

                    currentBeat = beats[index];
                    nextBeat = this.nextBeat(beats, index, max);
                    pbi.Notes = currentBeat.Notes;

                    currX += this.calculateWidthOfBeat(prev);
                    if (currentBeat.IsRestBeat)
                    {
                        this.drawSilence(g, currX, currentBeat, contSilences);
                        this.drawRhythm(g, currX, 0, prevColor, currentBeat, prev, nextBeat);
                        contSilences++;
                    }
                    else
                    {
                        this.drawBeat(g, currX, prevColor, currentBeat, prev, nextBeat, pbi);
                    }
                    prev = currentBeat;
                }
                addSilence = false;
                addEONs = false;
            }
        }

        /// <summary>
        /// The base paint must come first: it sets XMin, from which beat positions are measured.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mtp != null)
            {
                drawMeasureTrackPair(e.Graphics);
            }
        }

        public GPMeasureTrackPair MeasureTrackPair
        {  
            get
                {
                    return mtp;
                }
            set
                {
                    this.mtp = value;
                }

        }
        
        /// <summary>
        /// Null when no measure-track pair is set.
        /// </summary>
        public List<GPBeat> Beats
        {
            get
            {
                if (this.mtp != null)
                {
                    return this.mtp.Beats;
                }
                return null;
            }
        }

        public int FontAscent
        {
            get
            {
                return this.fontAscent;
            }
            set
            {
                this.fontAscent = value;
            }
        }

        /// <summary>
        /// Null is ignored. A new minimum duration also lowers the minimum bar width to 5.
        /// </summary>
        public GPDuration MinDuration
        {
            set
            {
                if (value != null)
                {
                    this.minDuration = value;
                    this.minWidth = 5;
                }
            }
        }

        public int MinWidth
        {
            set
            {
                this.minWidth = value;
            }
        }

        public bool AddEONs
        {
            set
            {
                this.addEONs = value;
            }
            get
            {
                return this.addEONs;
            }
        }

        public int LastNumHorzLines
        {
            set
            {
                this.lastNumHorizLine = value;
            }
            get
            {
                return this.lastNumHorizLine;
            }
        }

        public Color NextColor
        {
            get
            {
                return this.nextColor;
            }
        }

        public bool AddSilence
        {
            get
            {
                return this.addSilence;
            }
        }
    }
}
