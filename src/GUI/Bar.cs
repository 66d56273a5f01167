/*
 * Draws one measure of a staff as a WinForms panel: staff lines, the measure number, left and
 * right barlines, repeat signs with a repetition count, and the time signature. Subclasses supply
 * the bar's width and its music-cursor positions. Width is worked out in two stages: getWidth asks
 * calculateWidthInc for the space the decorations need, then passes that to the subclass's
 * calculateWidth. Painting goes from OnPaint into drawMeasure, which leaves xMin at the first x
 * past those decorations, so anything that reads XMin should run after a paint. Line count, staff
 * height and fonts come from the BarPanel; offsets, spacing and extension flags come from
 * DisplayOptions.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using GuitarTrainer.GuitarProComponents;


using GuitarTrainer;

namespace GuitarTrainer.GUI
{
    /// <summary>
    /// Subclasses implement calculateWidth and the cursor lookups, and can draw their own content
    /// after calling base.OnPaint.
    /// </summary>
    abstract class Bar : Panel
    {
        private const int HALF_OPACITY = 127;
        private readonly Color foreground = Color.Black;
        private readonly Color background = Color.White;

        /// <summary>
        /// Holds an estimate after calculateWidthInc runs, and the measured width after drawMeasure
        /// runs.
        /// </summary>
        private int timeSignatureWidth;
        private bool isFirstBar;
        private bool isLastBar;
        private DisplayOptions displayOptions;
        private bool displayTimeSignature;
        /// <summary>
        /// Left x where bar content may start. Each drawMeasure call resets it to 0, then moves it
        /// past the first-bar lines, the repeat dots and the time signature.
        /// </summary>
        private int xMin;
        /// <summary>
        /// Numerator and denominator text, rewritten each time calculateTimeSig runs.
        /// </summary>
        private String numeratorTimeSig;
        private String denominatorTimeSig;
        /// <summary>
        /// May be null. Then only staff lines and plain barlines are drawn, and no decoration width
        /// is added.
        /// </summary>
        private GPMeasure measure;
        private BarPanel barPanel;

        /// <summary>
        /// Turns the decoration width from calculateWidthInc into the full bar width.
        /// </summary>
        public abstract int calculateWidth(int inc);

        public abstract MusicCursorPosition getMusicCursorPosition(int beat);

        public abstract MusicCursorPosition getMusicCursorPosition(MusicCursor musicCursor);

        public abstract MusicCursorPosition snapX(int x, MusicCursor musicCursor);

        /// <summary>
        /// A new bar is neither first nor last, has no measure, and shows its time signature.
        /// </summary>
        public Bar(DisplayOptions dos, BarPanel bp)
        {
            this.displayOptions = dos;
            this.barPanel = bp;
            this.BackColor = this.background;
            this.ForeColor = this.foreground;

            this.measure = null;

            this.isFirstBar = false;
            this.isLastBar = false;
            this.displayTimeSignature = true;
            this.Visible = true;
        }

        /// <summary>
        /// True when both bars have measures with the same numerator and denominator, or when
        /// neither has a measure. False for a null argument, or when only one side has a measure.
        /// </summary>
        public bool equalTimeSignature(Bar b)
        {
            bool result = false;
            if (b != null)
            {
                if ((this.measure != null) && (b.measure != null))
                {
                    result = this.measure.Numerator == b.measure.Numerator;
                    result = result && (this.measure.Denominator == b.measure.Denominator);
                }
                else if ((this.measure == null) && (b.measure == null))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Needs a non-null measure. Without Graphics it estimates 14 px when both numbers are
        /// single digits and 22 px otherwise, so 12/8 gives 22. With Graphics it returns the wider
        /// of the two strings measured in the time-signature font. Either way it stores the digit
        /// strings for drawMeasure to print.
        /// </summary>
        private int calculateTimeSig(Graphics g)
        {
            int numeratorWidth, denominatorWidth;
            int toret;

            int numerator = this.measure.Numerator;
            int denominator = this.measure.Denominator;
            this.numeratorTimeSig = numerator.ToString();
            this.denominatorTimeSig = denominator.ToString();
            if (g == null)
            {
                int maxValueTimeSig = Math.Max(numerator, denominator);
                if (maxValueTimeSig <= 9)
                {
                    toret = 14;
                }
                else
                {
                    toret = 22;
                }
            }
            else
            {
                SizeF numeratorSize = g.MeasureString(this.numeratorTimeSig, BarPanel.timeSignatureFont);

                numeratorWidth = (int)numeratorSize.Width;

                denominatorWidth = (int)g.MeasureString(this.denominatorTimeSig, BarPanel.timeSignatureFont).Width;

                toret = Math.Max(numeratorWidth, denominatorWidth);
            }

            return toret;
        }

        /// <summary>
        /// Adds up the pixels the decorations take: 3 for a first bar, 2 for a last bar, 2 for a
        /// double bar, 3 for a repeat start's extra line (not on a first bar), and 2 for a repeat
        /// end's line (not on a last bar). Each repeat sign also adds half of LineSpacing+1 plus
        /// all of it for its dots. Example: a first bar that opens a repeat, with LineSpacing 9 and
        /// time signature 4/4, gives 3 + (10/2 + 10) + 14 = 32.
        /// </summary>
        private int calculateWidthInc()
        {
            int incWidth = 0;

            int repeatDotsSpacing = (this.displayOptions.LineSpacing) + 1;
            
            
            if (this.isFirstBar)
            {
                incWidth = 3;
            }

            if (this.isLastBar)
            {
                incWidth += 2;
            }

            if (this.measure != null)
            {
                int numRepetitions = this.measure.NumberOfRepetitions;
                if (!this.isLastBar)
                {
                    if (this.measure.hasDoubleBar)
                    {
                        incWidth += 2;
                    }
                }

                if (this.measure.repeatStart)
                {
                    if (!this.isFirstBar)
                    {
                        incWidth += 3;
                    }
                    incWidth += repeatDotsSpacing/2 + repeatDotsSpacing;
                }

                if (numRepetitions > 0)
                {
                    if (!this.isLastBar)
                    {
                        incWidth += 2;
                    }
                    incWidth += repeatDotsSpacing/2 + repeatDotsSpacing;
                }

                // Uses the estimate because no Graphics is available here; drawMeasure later
                // replaces timeSignatureWidth with the measured value.
                if (this.displayTimeSignature)
                {
                    this.timeSignatureWidth = calculateTimeSig(null);
                    incWidth += timeSignatureWidth;
                }

            }
            return incWidth;
        }

        /// <summary>
        /// Clears the background first, then draws staff and barlines. Subclasses that draw after
        /// this call depend on it having set xMin.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            drawMeasure(e.Graphics);
        }

        /// <summary>
        /// Steps run in a fixed order because xMin is advanced one step at a time: first-bar lines,
        /// repeat start and its dots, then the time signature.
        /// </summary>
        public void drawMeasure(Graphics g)
        {
            int x1, x2, y1, y2, numRepetitions;
            Brush b = new SolidBrush(this.foreground);
            Pen p = new Pen(this.foreground);

            Point tmp;
            Point tmp1;

            x1 = 0;
            x2 = (this.Width) - 1;
            int yy = displayOptions.TopOffset - 7;
            // Prints the measure number in red 17 px above the top staff line (TopOffset - 7 -
            // 10), or an empty string when there is no measure.
            string txt = measure == null ? "" : measure.MeasureNumber.ToString();
            g.DrawString(txt, BarPanel.measureNumberFont, Brushes.Red, new PointF(x1, yy-10));
            // Draws one horizontal line per staff line, LineSpacing apart, across the full panel
            // width.
            for (int i = 0; i < this.barPanel.lines; i++)
            {
                y1 = this.displayOptions.TopOffset + i * displayOptions.LineSpacing;
                tmp = new Point(x1, y1);
                tmp1 = new Point(x2, y1);
                g.DrawLine(p, tmp, tmp1);
            }
            // Barlines run from the top staff line down by barPanel.h. When the extend flags are
            // set they reach up to the panel top and further down by BottomOffset.
            y1 = displayOptions.TopOffset;
            y2 = displayOptions.TopOffset + barPanel.h;

            if (displayOptions.ExtendTop)
            {
                y1 = 0;
            }
            if (displayOptions.ExtendBottom)
            {
                y2 += displayOptions.BottomOffset;
            }
            // Every bar gets a left barline at x=0.
            xMin = 0;
            tmp = new Point(0, y1);
            tmp1 = new Point(0, y2);
            g.DrawLine(p, tmp, tmp1);
            // A first bar adds lines at x=1 and x=3, making a two-pixel thick line beside a thin
            // one; content starts after x=3.
            if (this.isFirstBar)
            {
                tmp = new Point(1, y1);
                tmp1 = new Point(1, y2);
                g.DrawLine(p, tmp, tmp1);

                tmp = new Point(3, y1);
                tmp1 = new Point(3, y2);
                g.DrawLine(p, tmp, tmp1);
                xMin = 3;
            }

            // Set to 1 on a last bar so the repeat count text sits one pixel further left of the
            // end barlines.
            int lineCorrection = 0;
            // A last bar gets lines at x2, x2-1 and x2-3: a thick line with a thin one just inside
            // it.
            if (this.isLastBar)
            {
                lineCorrection = 1;
                tmp = new Point(x2, y1);
                tmp1 = new Point(x2, y2);
                g.DrawLine(p, tmp, tmp1);

                tmp = new Point(x2 - lineCorrection, y1);
                tmp1 = new Point(x2 - lineCorrection, y2);
                g.DrawLine(p, tmp, tmp1);

                tmp = new Point(x2 - lineCorrection - 2, y1);
                tmp1 = new Point(x2 - lineCorrection - 2, y2);
                g.DrawLine(p, tmp, tmp1);
            }

            if (measure != null)
            {
                // Diameter of the repeat dots; LineSpacing 10 gives 6 px.
                int ellipseWidth = this.displayOptions.LineSpacing / 2 + 1;
                numRepetitions = this.measure.NumberOfRepetitions;

                if (!this.isLastBar)
                {
                    if (this.measure.hasDoubleBar)
                    {
                        tmp = new Point(x2 - 2, y1);
                        tmp1 = new Point(x2 - 2, y2);
                        g.DrawLine(p, tmp, tmp1);
                    }
                }

                // A repeat start draws a second line at x=1 (a first bar already has one) and two
                // dots after it. xMin then moves past the dots by one and a half dot widths.
                if (this.measure.repeatStart)
                {
                    if (!this.isFirstBar)
                    {
                        tmp = new Point(1, y1);
                        tmp1 = new Point(1, y2);
                        g.DrawLine(p, tmp, tmp1);
                        xMin = 3;
                    }

                    // Example: with 6 lines, LineSpacing 10 and TopOffset 20, offsetY is 40, and
                    // the two 6 px dots span y 38 to 44 and y 48 to 54.
                    int offsetY = displayOptions.LineSpacing * (this.barPanel.lines - 2) / 2 + displayOptions.TopOffset;
                    g.FillEllipse(b, new Rectangle(xMin + ellipseWidth / 2, offsetY - ellipseWidth/2 + 1, ellipseWidth, ellipseWidth));
                    g.FillEllipse(b, new Rectangle(xMin + ellipseWidth / 2, offsetY + this.displayOptions.LineSpacing - ellipseWidth / 2 + 1, ellipseWidth, ellipseWidth));
                    xMin = xMin + ellipseWidth / 2 + ellipseWidth;
                }
                // A repeat end draws a closing line at x2 unless last-bar lines are already there.
                // It adds two dots left of x2-2, and the count such as "3x" right-aligned at the
                // measure-number height.
                if (numRepetitions > 0)
                {
                    if (!this.isLastBar)
                    {
                        tmp = new Point(x2, y1);
                        tmp1 = new Point(x2, y2);
                        g.DrawLine(p, tmp, tmp1);
                    }

                    int offsetY = displayOptions.LineSpacing * (this.barPanel.lines-2) / 2 + displayOptions.TopOffset;
                    g.FillEllipse(b, x2-2 - ellipseWidth - ellipseWidth / 2, offsetY - ellipseWidth / 2 + 1, ellipseWidth, ellipseWidth);
                    g.FillEllipse(b, x2-2 - ellipseWidth - ellipseWidth / 2, offsetY + this.displayOptions.LineSpacing - ellipseWidth / 2 + 1, ellipseWidth, ellipseWidth);

                    txt = numRepetitions + "x";
                    tmp = new Point(x2 - 3 - lineCorrection - (int)g.MeasureString(txt, BarPanel.repeatFont).Width, yy);
                    g.DrawString(txt, BarPanel.repeatFont, b, tmp);
                }

                if (displayTimeSignature)
                {
                    // y1 is TopOffset plus half of BarPanel.H; the numerator is drawn 20 px above
                    // it and the denominator one font ascent lower.
                    y1 = this.barPanel.H / 2 + displayOptions.TopOffset;

                    xMin = xMin + 5;
                    Font f = BarPanel.timeSignatureFont;
                    float size = f.GetHeight(g);
                    // Converts the font's line height to its ascent in pixels (height times cell
                    // ascent over line spacing), rounded down.
                    int ascentHeight = (int)Math.Floor(size / f.FontFamily.GetLineSpacing(f.Style) * f.FontFamily.GetCellAscent(f.Style));

                    // Measures with Graphics, replacing the estimate stored by calculateWidthInc.
                    this.timeSignatureWidth = calculateTimeSig(g);
                    tmp = new Point(xMin, y1 - 20);
                    tmp1 = new Point(xMin, y1 + ascentHeight - 20);
                    g.DrawString(this.numeratorTimeSig, BarPanel.timeSignatureFont, b, tmp);
                    g.DrawString(this.denominatorTimeSig, BarPanel.timeSignatureFont, b, tmp1);

                    // Content begins 5 px plus the time-signature width past the earlier
                    // decorations.
                    xMin = xMin + timeSignatureWidth;
                }

               
            }
            // Brush and pen are created for each paint and released here.
            b.Dispose();
            p.Dispose();
        }

        /// <summary>
        /// Adds the top offset, the barline height barPanel.h and the bottom offset.
        /// </summary>
        public int getHeight()
        {
            return displayOptions.TopOffset + barPanel.h + displayOptions.BottomOffset;
        }

        /// <summary>
        /// Works out the decoration width first; the subclass then adds its content width to it.
        /// </summary>
        public int getWidth()
        {
            int inc = calculateWidthInc();
            return calculateWidth(inc);
        }

        /// <summary>
        /// True when the time signatures match and, if this bar has a measure, GPMeasure.equals
        /// also holds. Two bars without measures are equal.
        /// </summary>
        public bool equals(Bar b)
        {
	    bool result = false;
            if (b != null)
            {
                result = this.equalTimeSignature(b);
                if (this.measure != null)
                {
                    result = result && this.measure.equals(b.measure);
                }
            }

            return result;
        }

        public int TimeSignatureWidth
        {
            get
            {
                return this.timeSignatureWidth;
            }
            set
            {
                this.timeSignatureWidth = value;
            }
        }

        public bool IsFirstBar
        {
            set
            {
                this.isFirstBar = value;
            }
            get
            {
                return this.isFirstBar;
            }
        }

        public bool IsLastBar
        {
            set
            {
                this.isLastBar = value;
            }
            get
            {
                return this.isLastBar;
            }
        }

        public DisplayOptions DispOptions
        {
            set
            {
                this.displayOptions = value;
            }
            get
            {
                return this.displayOptions;
            }
        }

        public bool DisplayTimeSignature
        {
            set
            {
                this.displayTimeSignature = value;
            }
            get
            {
                return this.displayTimeSignature;
            }
        }

        public int XMin
        {
            get
            {
                return this.xMin;
            }
            set
            {
                this.xMin = value;
            }
        }

        public string NumeratorTimeSig
        {
            get
            {
                return this.numeratorTimeSig;
            }
            set
            {
                this.numeratorTimeSig = value;
            }
        }

        public string DenominatorTimeSig
        {
            get
            {
                return this.denominatorTimeSig;
            }
            set
            {
                this.denominatorTimeSig = value;
            }
        }

        public GPMeasure Measure
        {
            set
            {
                this.measure = value;
            }
            get
            {
                return this.measure;
            }
        }

        public BarPanel BPanel
        {
            get
            {
                return this.barPanel;
            }
            set
            {
                this.barPanel = value;
            }
        }

        /// <summary>
        /// Negative values are ignored and the offset stays unchanged.
        /// </summary>
        public int TopOffset
        {
            get
            {
                return this.displayOptions.TopOffset;
            }
            set
            {
                if (value >= 0)
                {
                    this.displayOptions.TopOffset = value;
                }
            }
        }

        /// <summary>
        /// As with TopOffset, negative values are ignored.
        /// </summary>
        public int BottomOffset
        {
            get
            {
                return this.displayOptions.BottomOffset;
            }
            set
            {
                if (value >= 0)
                {
                    this.displayOptions.BottomOffset = value;
                }
            }
        }

        public bool ExtendBottom
        {
            get
            {
                return this.displayOptions.ExtendBottom;
            }
            set
            {
                this.displayOptions.ExtendBottom = value;
            }
        }

        public bool ExtendTop
        {
            get
            {
                return this.displayOptions.ExtendTop;
            }
            set
            {
                this.displayOptions.ExtendTop = value;
            }
        }
    }
}
