/*
 * A phrase that wraps another phrase together with a repeat count.
 */
namespace GuitarTrainer.Interfaces
{
    interface RepeatedSongPhrase : SongPhrase
    {
        SongPhrase getPhrase();
        int getRepeatCount();
    }
}
