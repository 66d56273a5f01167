/*
 * Joins phrases end to end into one run of measures. Score and performance counts are sums over
 * all phrases. A global measure index is resolved by walking the phrases in the order they were
 * added, subtracting each phrase's count until the index falls inside one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GuitarTrainer.Interfaces;

namespace GuitarTrainer.InterfaceImpl
{
    /// <summary>
    /// Phrases one after the other; their measures run across the phrases in order.
    /// </summary>
    class SongPhraseListImpl : SongPhraseList
    {
        private List<SongPhrase> phrases = new List<SongPhrase>();

        public void addPhrase(SongPhrase phrase)
        {
            phrases.Add(phrase);
        }

        public SongPhrase getPhrase(int index)
        {
            // Counts from 0, unlike SongImpl.getTrack; an index out of range throws
            // ArgumentOutOfRangeException.
            return phrases[index];
        }

        public int PhraseCount
        {
            get { return phrases.Count; }
        }

        public int getScoreMeasureCount()
        {
            return phrases.Sum(phrase => phrase.getScoreMeasureCount());
        }

        /// <summary>
        /// The measure of the score, from 0.
        /// </summary>
        public SongMeasure getScoreMeasure(int measure)
        {
            return measureAt(measure, phrase => phrase.getScoreMeasureCount(), (phrase, m) => phrase.getScoreMeasure(m));
        }

        public int getPerformanceMeasureCount()
        {
            return phrases.Sum(phrase => phrase.getPerformanceMeasureCount());
        }

        /// <summary>
        /// The measure played in the given place, from 0, repeats played out.
        /// </summary>
        public SongMeasure getPerformanceMeasure(int measure)
        {
            return measureAt(measure, phrase => phrase.getPerformanceMeasureCount(), (phrase, m) => phrase.getPerformanceMeasure(m));
        }

        private SongMeasure measureAt(int measure, Func<SongPhrase, int> count, Func<SongPhrase, int, SongMeasure> get)
        {
            foreach (SongPhrase phrase in phrases)
            {
                // Example: with phrases of 4 and 3 measures, measure 5 fails here for the first
                // phrase, drops to 1, and returns measure 1 of the second phrase. An index of 7 or
                // more runs past both phrases and yields null.
                if (measure < count(phrase))
                {
                    return get(phrase, measure);
                }
                // count is called a second time for the same phrase, so a phrase's count must not
                // change between the two calls.
                measure -= count(phrase);
            }
            return null;
        }
    }
}
