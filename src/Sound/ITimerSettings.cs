/*
 * Write-only timer frequency setting, inherited by IRealtimeSoundPlayer and its players.
 */
namespace GuitarTrainer.Sound
{
    interface ITimerSettings
    {
        int TimerFrequency { set; }
    }
}
