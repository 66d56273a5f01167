/*
 * Pairs a settable time and message with the virtual track that holds the event.
 */
namespace GuitarTrainer.Interfaces
{
    interface SongEvent
    {
        int Time { get; set; }
        SongMessage Message { get; set; }
        bool Equals(object obj);
        int GetHashCode();
        string ToString(); 
        SongVirtualTrack VirtualTrack { get; set; }
    }
}
