/*
 * Gathers tracks, timer events for each measure at a location, musical event streams and time
 * signatures set at locations, along with a write-only timer frequency and a readable tempo.
 */
using GuitarTrainer.Interfaces;

namespace GuitarTrainer.Sound
{
    interface Performance
    {
        int TimerFrequency { set; }

        void initializeTrack(SongTrack track);

        void addTimerEvents(SongMeasure measure, int location);

        void addMusicalEvents(EventStream events);

        Tempo Tempo { get; }

        void setTimeSignature(int location, TimeSignature currentTimeSignature);
    }
}
