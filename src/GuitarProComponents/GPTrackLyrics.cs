/*
 * Holds a track number and five lyric lines, each paired at the same index with a measure number;
 * line must be 0 to 4 or the setters throw.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPTrackLyrics
    {
        private const int NUMBER_OF_LINES = 5;

        private int trackNumber;
        private int[] measureNumbers = new int[NUMBER_OF_LINES];
        private string[] lines = new string[NUMBER_OF_LINES];

        public void setTrackNumber(int trackNumber)
        {
            this.trackNumber = trackNumber;
        }

        public void setMeasureNumber(int line, int measureNumber)
        {
            measureNumbers[line] = measureNumber;
        }

        public void setLine(int line, string text)
        {
            lines[line] = text;
        }
    }
}
