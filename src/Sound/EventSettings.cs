/*
 * Write-only setting that turns note events on or off.
 */
namespace GuitarTrainer.Sound
{
    interface EventSettings
    {
        bool EnableNoteEvents { set; }
    }
}
