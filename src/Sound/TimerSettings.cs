/*
 * Write-only integer setting for the timer frequency.
 */
namespace GuitarTrainer.Sound
{
    interface TimerSettings
    {
        int TimerFrequency { set; }
    }
}
