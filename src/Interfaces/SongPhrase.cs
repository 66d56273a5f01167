/*
 * A phrase gives separate score and performance views of its measures, each with a count and
 * lookup by index.
 */
namespace GuitarTrainer.Interfaces
{
    interface SongPhrase
    {
        int getScoreMeasureCount();
        SongMeasure getScoreMeasure(int measure);

        int getPerformanceMeasureCount();
        SongMeasure getPerformanceMeasure(int measure);
    }
}
