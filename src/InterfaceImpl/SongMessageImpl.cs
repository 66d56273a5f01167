/*
 * Base for song messages whose hash code is taken from ToString, so equal messages need equal
 * strings.
 */
namespace GuitarTrainer.InterfaceImpl
{
    using SongMessage = GuitarTrainer.Interfaces.SongMessage;

    abstract class SongMessageImpl : SongMessage
    {
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public abstract override bool Equals(object obj);

        public abstract override string ToString();
    }
}
