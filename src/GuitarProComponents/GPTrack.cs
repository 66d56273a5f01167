/*
 * Holds a track's settings as read from a file: kind flags, name, string count and tuning, MIDI
 * port and channels, fret count, capo and color.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPTrack
    {
        public bool isDrumsTrack;
        public bool is12StringedGuitarTrack;
        public bool isBanjoTrack;
        private string name;
        private int numberOfStrings;
        /// <summary>
        /// Seven tuning slots, with index 0 for string 1; NumberOfStrings is stored apart and
        /// neither sizes nor checks this array.
        /// </summary>
        private int[] stringsTuning = new int[7];
        private int port;
        private int channel;
        private int channelEffects;
        private int numberOfFrets;
        /// <summary>
        /// Stored apart; the tuning values are not shifted by it here.
        /// </summary>
        private int capo;
        private GPColor color;

        /// <summary>
        /// The MIDI note of a string when it is not fretted; string 1 (the highest) is 0.
        /// </summary>
        public void setStringsTuning(int s, int tuning)
        {
            // s counts from 0 here, unlike the setters of GPChordDiagram; an s above 6 throws.
            stringsTuning[s] = tuning;
        }

        public int getStringsTuning(int s)
        {
            return stringsTuning[s];
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int NumberOfStrings
        {
            get { return numberOfStrings; }
            set { numberOfStrings = value; }
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        public int Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        public int ChannelEffects
        {
            get { return channelEffects; }
            set { channelEffects = value; }
        }

        public int NumberOfFrets
        {
            get { return numberOfFrets; }
            set { numberOfFrets = value; }
        }

        public int Capo
        {
            get { return capo; }
            set { capo = value; }
        }

        public GPColor Color
        {
            get { return color; }
            set { color = value; }
        }
    }
}
