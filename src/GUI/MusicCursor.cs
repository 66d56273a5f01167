/*
 * Frames the measure being played. Setting MusicCursorPosition records the measure's control and
 * moves and sizes this control over it, as tall as the bar panel, then brings it to the front and
 * repaints it. OnPaint paints that measure control into this one, then draws the border on top.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GuitarTrainer.GUI
{
    /// <summary>
    /// A frame over the measure being played. It draws the measure under it, then its border,
    /// so the frets inside stay readable.
    /// </summary>
    class MusicCursor : Control
    {
        private const int BORDER = 3;
        private const int LEFT_OFFSET = 2;

        private BarPanel barPanel;
        private Control bar;

        public MusicCursor(BarPanel barPanel)
        {
            this.barPanel = barPanel;
            BackColor = Color.White;
            BorderColor = Color.Red;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        public int LeftOffset
        {
            get { return LEFT_OFFSET; }
        }

        public Color BorderColor { get; set; }

        public MusicCursorPosition MusicCursorPosition
        {
            set
            {
                bar = value.Control;
                Point p = value.Point;
                // Starts LEFT_OFFSET pixels left of the measure; OnPaint shifts the measure's
                // painting right by the same amount, so the measure lines up with the one beneath.
                SetBounds(p.X - LEFT_OFFSET, p.Y, value.Width, barPanel.Height);
                BringToFront();
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (bar != null)
            {
                e.Graphics.TranslateTransform(LEFT_OFFSET, 0);
                InvokePaint(bar, e);
                e.Graphics.ResetTransform();
            }
            Pen pen = new Pen(BorderColor, BORDER);
            // A 3-pixel pen is centred on its line, so the rectangle is inset by 1 (3/2 in integer
            // division) and is 3 smaller, which keeps the whole border inside the control.
            e.Graphics.DrawRectangle(pen, BORDER / 2, BORDER / 2, Width - BORDER, Height - BORDER);
            pen.Dispose();
        }
    }
}
