/*
 * Song message carrying only a duration. Two instances are equal when their durations match, and
 * ToString writes D followed by the duration, so 8 gives D8.
 */
namespace GuitarTrainer.InterfaceImpl
{
    class SongNotationMessage : SongMessageImpl
    {
        private int duration;

        public SongNotationMessage(int duration)
        {
            this.duration = duration;
        }

        public override bool Equals(object obj)
        {
            // Subclass instances also pass this check, so only their durations are compared here.
            if (obj is SongNotationMessage)
            {
                SongNotationMessage o = (SongNotationMessage)obj;
                return duration == o.duration;
            }
            else
            {
                return false;
            }
        }

        public override string ToString()
        {
            return "D" + duration;
        }

        public int Duration
        {
            get { return duration; }
            set { duration = value; }
        }
    }
}
