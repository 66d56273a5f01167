/*
 * Lets an object report and change a status value of type short.
 */
namespace GuitarTrainer.GUI
{
    public interface IPlayable
    {
        short getStatus();
        void setStatus(short stat);
    }
}
