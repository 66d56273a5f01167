/*
 * A song that is itself a phrase list, with a fixed resolution and tempo and a growing list of
 * tracks. Its song-measure lookups pass straight to the inherited lookups, which count from 0,
 * while tracks are fetched counting from 1.
 */
using System.Collections.Generic;
using GuitarTrainer.Interfaces;

namespace GuitarTrainer.InterfaceImpl
{
    class SongImpl : SongPhraseListImpl, Song
    {
        private int resolution;
        private Tempo tempo;
        private List<SongTrack> tracks = new List<SongTrack>();

        public SongImpl(int resolution, Tempo tempo)
        {
            this.resolution = resolution;
            this.tempo = tempo;
        }

        public int Resolution
        {
            get { return resolution; }
        }

        public SongMeasure getSongScoreMeasure(int measure)
        {
            return getScoreMeasure(measure);
        }

        public SongMeasure getSongPerformanceMeasure(int measure)
        {
            return getPerformanceMeasure(measure);
        }

        public void addTrack(SongTrack st)
        {
            tracks.Add(st);
        }

        public int TrackCount
        {
            get { return tracks.Count; }
        }

        /// <summary>
        /// The track t, from 1.
        /// </summary>
        public SongTrack getTrack(int t)
        {
            // Subtracts 1 to index the 0-based list, so getTrack(1) returns the first added track;
            // an argument of 0 or greater than TrackCount throws ArgumentOutOfRangeException.
            return tracks[t - 1];
        }

        public Tempo Tempo
        {
            get { return tempo; }
        }
    }
}
