/*
 * A phrase with per-track content looked up by song track, plus its length, index and time
 * signature.
 */
namespace GuitarTrainer.Interfaces
{
    interface SongMeasure : SongPhrase
    {

        void addTrack(SongMeasureTrack track);
        SongMeasureTrack getTrack(SongTrack track);

        int getLength();
        int getIndex();
        TimeSignature getTimeSignature();
    }
}
