/*
 * Receives performance timer events through a single onTimer callback.
 */
namespace GuitarTrainer.Sound
{
    interface IPerformanceTimerListener
    {
        void onTimer(PerformanceTimerEvent timerEvent);
    }
}
