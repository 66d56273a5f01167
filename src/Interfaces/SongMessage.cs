/*
 * Song message contract that only redeclares equality, hashing and text conversion.
 */
namespace GuitarTrainer.Interfaces
{
    interface SongMessage
    {
        bool Equals(object obj);
        int GetHashCode();
        string ToString();
    }
}
