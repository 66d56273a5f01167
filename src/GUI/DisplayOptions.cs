/*
 * Holds the drawing settings as plain mutable properties, with defaults set in the constructor and
 * toggle methods that flip the flags. Objects such as BarPanel keep a reference to one instance
 * and forward their setters to it, so a change made through one holder is seen by every holder of
 * the same instance.
 */
using System.Drawing;

namespace GuitarTrainer.GUI
{
    /// <summary>
    /// How the tablature is drawn: the sizes fit a staff of up to 7 strings in its track panel.
    /// </summary>
    class DisplayOptions
    {
        private bool displayOfUnsupportedEffects;

        public DisplayOptions()
        {
            MultiTrackView = true;
            MinPieceSpacing = true;
            SingleMusicCursorColor = false;
            DisplayMusicCursor = true;
            ExtendTop = false;
            ExtendBottom = false;
            TopOffset = 5;
            BottomOffset = 3;
            // Integer sizes: 10 between lines and 20 per note by default, so a 6-string staff
            // spans (6 - 1) * 10 = 50.
            LineSpacing = 10;
            NoteSpacing = 20;
            MusicCursorColor = Color.Red;
            FretColors = new ColorScheme(Color.Black);
            RhythmColors = new ColorScheme();
        }

        public bool MultiTrackView { get; set; }
        public bool MinPieceSpacing { get; set; }
        public bool SingleMusicCursorColor { get; set; }
        public bool DisplayMusicCursor { get; set; }
        public bool ExtendTop { get; set; }
        public bool ExtendBottom { get; set; }
        public int TopOffset { get; set; }
        public int BottomOffset { get; set; }
        public int LineSpacing { get; set; }
        public int NoteSpacing { get; set; }
        public Color MusicCursorColor { get; set; }
        public ColorScheme FretColors { get; set; }
        public ColorScheme RhythmColors { get; set; }

        public void toggleMinPieceSpacing()
        {
            MinPieceSpacing = !MinPieceSpacing;
        }

        /// <summary>
        /// This flag has no property, so only this method changes it.
        /// </summary>
        public void toggleDisplayOfUnsupportedEffects()
        {
            displayOfUnsupportedEffects = !displayOfUnsupportedEffects;
        }

        public void toggleSingleMusicCursorColor()
        {
            SingleMusicCursorColor = !SingleMusicCursorColor;
        }

        public void toggleViewMusicCursor()
        {
            DisplayMusicCursor = !DisplayMusicCursor;
        }

        public void toggleMultiTrackView()
        {
            MultiTrackView = !MultiTrackView;
        }
    }
}
