/*
 * A public instance builds a grid of 15 keys by 2 modes; valueOf looks up an entry by signed key
 * and mode, and toString names it.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPKey
    {
        private const int NUMBER_OF_KEYS = 15;

        private int key;
        private int type;

        private GPKey c;
        private GPKey[,] keys = new GPKey[NUMBER_OF_KEYS, 2];

        private string[] majorNames =
            { "Cb", "Gb", "Db", "Ab", "Eb", "Bb", "F", "C", "G", "D", "A", "E", "B", "F#", "C#" };
        private string[] minorNames =
            { "Ab", "Eb", "Bb", "F", "C", "G", "D", "A", "E", "B", "F#", "C#", "G#", "D#", "A#" };

        private GPKey(int key, int type)
        {
            this.key = key;
            this.type = type;
        }

        public GPKey()
        {
            for (int k = 0; k < NUMBER_OF_KEYS; k++)
            {
                // Row k holds key k - 7, so row 0 is -7, row 7 is 0 and row 14 is 7; column 0 is
                // major and column 1 is minor.
                keys[k, 0] = new GPKey(k - 7, 0);
                keys[k, 1] = new GPKey(k - 7, 1);
            }
            // Row 7, column 0: key 0, major.
            c = keys[7, 0];
        }

        /// <summary>
        /// The key of the song: -7 (7 flats) to 7 (7 sharps), major.
        /// </summary>
        public GPKey valueOf(int key)
        {
            return valueOf(key, 0);
        }

        /// <summary>
        /// The key of a measure: type 0 is major, 1 minor.
        /// </summary>
        public GPKey valueOf(int key, int type)
        {
            // key must be -7 to 7 and type 0 or 1, or the index throws.
            return keys[key + 7, type];
        }

        public string toString()
        {
            if (type == 0)
            {
                // Key -2 gives majorNames[5], "Bb major"; as minor, minorNames[5] gives "G minor".
                return majorNames[key + 7] + " major";
            }
            return minorNames[key + 7] + " minor";
        }

        public GPKey C
        {
            get { return c; }
        }
    }
}
