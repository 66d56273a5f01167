/*
 * A phrase list that also holds indexed tracks, a tempo, a timing resolution, and score and
 * performance measures looked up by number.
 */
namespace GuitarTrainer.Interfaces
{
    interface Song : SongPhraseList
    {
        int Resolution { get; }

        SongMeasure getSongScoreMeasure(int measure);

        SongMeasure getSongPerformanceMeasure(int measure);

        void addTrack(SongTrack st);

        int TrackCount { get; }

        SongTrack getTrack(int t);

        Tempo Tempo { get; }
    }
}
