/*
 * A sound player with timer settings that can stop, wait for completion and accept timer
 * listeners.
 */
namespace GuitarTrainer.Sound
{
    interface RealtimeSoundPlayer : ISoundPlayer, TimerSettings
    {
        void addTimerListener(IPerformanceTimerListener listener);
        void stop();

        void waitForCompletion();
    }
}
