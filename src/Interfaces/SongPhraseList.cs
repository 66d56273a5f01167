/*
 * A phrase made of other phrases, which are appended and fetched by index.
 */
namespace GuitarTrainer.Interfaces
{
    interface SongPhraseList : SongPhrase
    {
        void addPhrase(SongPhrase phrase);

        SongPhrase getPhrase(int index);

        int PhraseCount { get; }
    }
}
