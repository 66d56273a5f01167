/*
 * Holds a marker's name and color; a new marker has an empty name and the default color, and
 * toString prints the two on separate lines.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPMarker
    {
        private GPColor color;
        private string name;

        public GPMarker()
        {
            color = new GPColor();
            name = "";
        }

        public string toString()
        {
            string s = "Name : " + name;
            s += "\nColor: " + color.toString();
            return s;
        }

        public GPColor Color
        {
            get { return color; }
            set { color = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
