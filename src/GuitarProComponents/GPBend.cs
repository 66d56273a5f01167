/*
 * Holds a bend: its type, a value and the points of its curve, with toString for display.
 */
using System.Collections.Generic;

namespace GuitarTrainer.GuitarProComponents
{
    class GPBend
    {
        private GPBendType type;
        private int value;
        private List<GPBendPoint> points = new List<GPBendPoint>();

        public void setValue(int value)
        {
            this.value = value;
        }

        public string toString()
        {
            // Type must be set first; a "Bend" with value 100 and 3 points gives "Bend (100, 3
            // points)".
            return type.toString() + " (" + value + ", " + points.Count + " points)";
        }

        public GPBendType Type
        {
            get { return type; }
            set { type = value; }
        }

        public List<GPBendPoint> Points
        {
            get { return points; }
        }
    }
}
