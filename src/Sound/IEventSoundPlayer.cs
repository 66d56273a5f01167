using GuitarTrainer.Interfaces;

namespace GuitarTrainer.Sound
{
    /// <summary>
    /// This is similar to an realtime sound-player - i.e., events are triggered on the
    /// basis of a timer going off.  However, in this case is basis is not timing, but is
    /// note events i.e., it generates the next event when the last event stops sounding.
    /// <remarks>
    /// Created: 15-jul-08 15:16:48
    /// </remarks>
    /// </summary>
    interface IEventSoundPlayer : ISoundPlayer, IEventSettings
    {
        /// <summary>
        /// Registers a listener for each generated event; the next event comes when the last one
        /// stops sounding.
        /// </summary>
        void addEventListener(IPerformanceEventListener listener);
    }
}
