/*
 * Holds a chord diagram read from a file: the parts of the chord's name, its tonalities, base
 * fret, per-string frets and fingers, and up to five barres. The index setters take numbers from 1
 * and store them one slot lower, so setFret(1, 3) writes slot 0. An index of 0 or one past the
 * array size throws. NumBarres is stored on its own and is not checked against the barre arrays.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPChordDiagram
    {
        private bool sharp;
        private GPChordNote root;
        private GPChordType chordType;
        private int nineElevenThirteen;
        private GPChordNote bass;
        private GPTonalityType tonalityType;
        private int addedNote;
        private string name;
        private GPTonalityType tonalityFive;
        private GPTonalityType tonalityNine;
        private GPTonalityType tonalityEleven;
        private int baseFret;
        /// <summary>
        /// Seven slots, for strings 1 to 7.
        /// </summary>
        private int[] frets = new int[7];
        private int numBarres;
        /// <summary>
        /// Barre b has its fret, start and end at the same slot b - 1 across these three arrays,
        /// for up to five barres.
        /// </summary>
        private int[] fretsOfBarres = new int[5];
        private int[] barresStart = new int[5];
        private int[] barresEnd = new int[5];
        /// <summary>
        /// Finger per string, in the same slots as frets.
        /// </summary>
        private int[] fingering = new int[7];
        private bool chordFingeringDisplayed;

        /// <summary>
        /// The fret of string s, from 1.
        /// </summary>
        public void setFret(int s, int fret)
        {
            frets[s - 1] = fret;
        }

        /// <summary>
        /// The fret of barre b, from 1.
        /// </summary>
        public void setFretOfBarre(int b, int fret)
        {
            fretsOfBarres[b - 1] = fret;
        }

        public void setBarreStart(int b, int start)
        {
            // Like setFretOfBarre, b counts from 1, so setBarreStart(2, x) writes slot 1.
            barresStart[b - 1] = start;
        }

        public void setBarreEnd(int b, int end)
        {
            barresEnd[b - 1] = end;
        }

        /// <summary>
        /// The finger of string s, from 1.
        /// </summary>
        public void setFingering(int s, int finger)
        {
            fingering[s - 1] = finger;
        }

        public bool Sharp
        {
            get { return sharp; }
            set { sharp = value; }
        }

        public GPChordNote Root
        {
            get { return root; }
            set { root = value; }
        }

        public GPChordType ChordType
        {
            get { return chordType; }
            set { chordType = value; }
        }

        /// <summary>
        /// Kept as a raw int rather than being mapped through a type table like the other parts.
        /// </summary>
        public int NineElevenThirteen
        {
            get { return nineElevenThirteen; }
            set { nineElevenThirteen = value; }
        }

        public GPChordNote Bass
        {
            get { return bass; }
            set { bass = value; }
        }

        public GPTonalityType TonalityType
        {
            get { return tonalityType; }
            set { tonalityType = value; }
        }

        public int AddedNote
        {
            get { return addedNote; }
            set { addedNote = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public GPTonalityType TonalityFive
        {
            get { return tonalityFive; }
            set { tonalityFive = value; }
        }

        public GPTonalityType TonalityNine
        {
            get { return tonalityNine; }
            set { tonalityNine = value; }
        }

        public GPTonalityType TonalityEleven
        {
            get { return tonalityEleven; }
            set { tonalityEleven = value; }
        }

        /// <summary>
        /// Stored as given; the per-string frets are not adjusted by it here.
        /// </summary>
        public int BaseFret
        {
            get { return baseFret; }
            set { baseFret = value; }
        }

        public int NumBarres
        {
            get { return numBarres; }
            set { numBarres = value; }
        }

        public bool ChordFingeringDisplayed
        {
            get { return chordFingeringDisplayed; }
            set { chordFingeringDisplayed = value; }
        }
    }
}
