/*
 * A sound player with event settings that accepts performance event listeners.
 */
namespace GuitarTrainer.Sound
{
    interface EventSoundPlayer : ISoundPlayer, EventSettings
    {
        void addEventListener(PerformanceEventListener listener);
    }
}
