/*
 * Holds an RGB color as plain ints; the default constructor gives (255, 0, 0), and toString prints
 * red, green and blue in that order.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPColor
    {
        public int red;
        public int blue;
        public int green;

        public GPColor()
        {
            red = 255;
            blue = 0;
            green = 0;
        }

        public GPColor(int r, int g, int b)
        {
            red = r;
            green = g;
            blue = b;
        }

        public string toString()
        {
            return "(" + red + ", " + green + ", " + blue + ")";
        }
    }
}
