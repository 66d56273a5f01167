using GuitarTrainer.Interfaces;

namespace GuitarTrainer.Sound
{
    /// <summary>
    /// The "brains" of the sound. The song describes the notation.  The Performance
    /// describes how to unpack the notation (repeats, rests, timing) so that the
    /// EventSoundPlayer and others can work from the Performance without worrying
    /// about these details.
    /// <remarks>
    /// Created: 21-jul-08 14:38:09
    /// </remarks>
    /// </summary>
    interface IPerformance
    {
        int TimerFrequency { set; }
        void initializeTrack(ISongTrack track);
        /// <summary>
        /// location is the position where this measure's timer events are placed.
        /// </summary>
        void addTimerEvents(ISongMeasure measure, int location);
        void addMusicalEvents(EventStream events);
        Tempo Tempo { get; }
        /// <summary>
        /// Records which time signature applies from the given location.
        /// </summary>
        void setTimeSignature(int location, TimeSignature currentTimeSignature);
    }
}
