/*
 * A single measure holding its index, length and time signature, plus the measure-tracks added to
 * it. It reports one score measure and one performance measure, returning itself for each, so it
 * can stand where a list of measures is expected.
 */
using System.Collections.Generic;
using GuitarTrainer.Interfaces;

namespace GuitarTrainer.InterfaceImpl
{
    /// <summary>
    /// A phrase of one measure, with one measure-track for each track of the song.
    /// </summary>
    class SongMeasureImpl : SongMeasure
    {
        private int index;
        private int length;
        private TimeSignature timeSignature;
        private List<SongMeasureTrack> tracks = new List<SongMeasureTrack>();

        public SongMeasureImpl(int index, int length, TimeSignature timeSignature)
        {
            this.index = index;
            this.length = length;
            this.timeSignature = timeSignature;
        }

        public void addTrack(SongMeasureTrack track)
        {
            tracks.Add(track);
        }

        public SongMeasureTrack getTrack(SongTrack track)
        {
            // Compares Track with ==, returning the first added measure-track for that song track,
            // or null if none was added for it.
            return tracks.Find(smt => smt.Track == track);
        }

        public int getLength()
        {
            return length;
        }

        public int getIndex()
        {
            return index;
        }

        public TimeSignature getTimeSignature()
        {
            return timeSignature;
        }

        public int getScoreMeasureCount()
        {
            return 1;
        }

        public SongMeasure getScoreMeasure(int measure)
        {
            // The argument is ignored; SongPhraseListImpl only passes 0 here, because the count is
            // 1.
            return this;
        }

        public int getPerformanceMeasureCount()
        {
            return 1;
        }

        public SongMeasure getPerformanceMeasure(int measure)
        {
            return this;
        }
    }
}
