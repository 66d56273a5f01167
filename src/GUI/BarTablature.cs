using System;
using System.Drawing;
using GuitarTrainer.GuitarProComponents;

namespace GuitarTrainer.GUI
{
    /// <summary>
    /// A measure of a track drawn as tablature: the fret of each note on the line of its string.
    /// </summary>
    class BarTablature : BarMTP
    {
        public BarTablature(DisplayOptions dos, BarPanel bp)
            : base(dos, bp)
        {
        }

        // bit 6 of a beat's strings (string 1, the highest) is the top line
        public override int calculateHeightOfString(int s)
        {
            // Lines are spaced evenly downward from TopOffset: s = 6 lands on TopOffset, s = 1
            // five line spacings below it.
            return DispOptions.TopOffset + (6 - s) * DispOptions.LineSpacing;
        }

        public override void drawNote(Graphics g, int currentX, int y, GPNote note, Color noteColor)
        {
            string fret = note.IsDeadNote ? "x" : note.FretNumber.ToString();
            SizeF size = g.MeasureString(fret, BarPanel.notesFont);
            // The fret text is centred on (currentX, y), so y must be the line of the string.
            PointF corner = new PointF(currentX - size.Width / 2, y - size.Height / 2);
            Brush back = new SolidBrush(BackColor);
            Brush fore = new SolidBrush(noteColor);
            // The background is filled behind the text first so the string line does not run
            // through the fret number.
            g.FillRectangle(back, new RectangleF(corner, size));
            g.DrawString(fret, BarPanel.notesFont, fore, corner);
            back.Dispose();
            fore.Dispose();
        }

        public override void drawSilence(Graphics g, int currX, GPBeat beat, int contSilences)
        {
            // Durations whose index is past the last silence image use the last image.
            Image silence = Form1.silences[Math.Min(beat.Duration.getIndex(), Form1.silences.Length - 1)];
            // The silence is centred vertically within the staff height BPanel.H, below TopOffset.
            g.DrawImage(silence, currX, DispOptions.TopOffset + (BPanel.H - silence.Height) / 2);
        }

        // the skin's effect images en1..en7 are, in order: bend, grace note, hammer-on or pull-off,
        // harmonic, slide, vibrato, and any other effect
        public override void drawEffects(Graphics g, int currX, int y, GPEffectsOnNote eon, int countEON, GPBeat beat)
        {
            // When a note carries several effects, only the first one in this order is drawn.
            int kind = eon.bend != null ? 0 : eon.graceNote != null ? 1 : eon.hammerOnPullOff ? 2
                : eon.harmonic != null ? 3 : eon.slide != null ? 4 : eon.leftHandVibrato || eon.wideVibrato ? 5 : 6;
            Image effect = Form1.eons[kind];
            g.DrawImage(effect, currX, y - DispOptions.LineSpacing);
        }

        public override void drawRhythmHorLine(Graphics g, int x, int lowest, int n, GPBeat prev, Color prevColor)
        {
            Pen pen = new Pen(prevColor);
            int prevX = x - calculateWidthOfBeat(prev);
            for (int i = 0; i < n; i++)
            {
                // The n lines run from the previous beat's x to this one, each 2 pixels above the
                // one before, starting at lowest.
                g.DrawLine(pen, prevX, lowest - 2 * i, x, lowest - 2 * i);
            }
            pen.Dispose();
        }
    }
}
