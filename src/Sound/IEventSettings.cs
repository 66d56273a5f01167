/*
 * Write-only flag for enabling note events, inherited by IEventSoundPlayer.
 */
namespace GuitarTrainer.Sound
{
    interface IEventSettings
    {
        bool EnableNoteEvents { set; }
    }
}
