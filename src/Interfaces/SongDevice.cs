/*
 * Exposes the integer channel number of a song device.
 */
namespace GuitarTrainer.Interfaces
{
    interface SongDevice
    {
        int Channel { get; } 
    }
}
