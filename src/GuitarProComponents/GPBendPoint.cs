/*
 * Holds one point of a bend curve: its position, value and vibrato, each set freely with no range
 * checks.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPBendPoint
    {
        private int position;
        private int value;
        private GPVibrato vibrato;

        public int Position
        {
            get { return position; }
            set { position = value; }
        }

        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public GPVibrato Vibrato
        {
            get { return vibrato; }
            set { vibrato = value; }
        }
    }
}
