/*
 * Wraps a phrase so the score shows it once while the performance plays it count times. Score
 * calls pass to the phrase unchanged, and performance calls are scaled or wrapped.
 */
using GuitarTrainer.Interfaces;

namespace GuitarTrainer.InterfaceImpl
{
    /// <summary>
    /// A phrase written once in the score and played count times.
    /// </summary>
    class RepeatedSongPhraseImpl : RepeatedSongPhrase
    {
        private SongPhrase phrase;
        private int count;

        public RepeatedSongPhraseImpl(SongPhrase phrase, int count)
        {
            this.phrase = phrase;
            this.count = count;
        }

        public SongPhrase getPhrase()
        {
            return phrase;
        }

        public int getRepeatCount()
        {
            return count;
        }

        public int getScoreMeasureCount()
        {
            return phrase.getScoreMeasureCount();
        }

        public SongMeasure getScoreMeasure(int measure)
        {
            return phrase.getScoreMeasure(measure);
        }

        public int getPerformanceMeasureCount()
        {
            // A 4-measure phrase with count 3 plays 12 measures.
            return count * phrase.getPerformanceMeasureCount();
        }

        public SongMeasure getPerformanceMeasure(int measure)
        {
            // Measures wrap: with 4 measures, performance measure 9 maps to 9 % 4 = 1. A phrase
            // with 0 performance measures makes this throw DivideByZeroException.
            return phrase.getPerformanceMeasure(measure % phrase.getPerformanceMeasureCount());
        }
    }
}
