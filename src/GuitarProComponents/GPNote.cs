/*
 * Holds one note as read from a file: its flags, an optional duration and tuplet of its own, and
 * its dynamic, fret, fingerings and effects. The constructor sets defaults that stay in place when
 * nothing else is given, and every property is a plain get and set.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPNote
    {
        private bool isAccentuated;
        private bool isDotted;
        private bool isGhostNote;
        private bool isTieNote;
        private bool isDeadNote;
        private GPDuration duration;
        private int nTuplet;
        private GPDynamic dynamic;
        private int fretNumber;
        private GPFingering fingeringLeftHand;
        private GPFingering fingeringRightHand;
        private GPEffectsOnNote effects;

        public GPNote()
        {
            // A null duration and a tuplet of 0 mean the note has no values of its own; Effects
            // stays null until set, so code that reads it must check for null.
            duration = null;
            nTuplet = 0;
            // Each note builds its own GPDynamic table and takes the F entry from it, so notes do
            // not share that table.
            dynamic = new GPDynamic().F;
            effects = null;
        }

        public bool IsAccentuated
        {
            get { return isAccentuated; }
            set { isAccentuated = value; }
        }

        public bool IsDotted
        {
            get { return isDotted; }
            set { isDotted = value; }
        }

        public bool IsGhostNote
        {
            get { return isGhostNote; }
            set { isGhostNote = value; }
        }

        public bool IsTieNote
        {
            get { return isTieNote; }
            set { isTieNote = value; }
        }

        public bool IsDeadNote
        {
            get { return isDeadNote; }
            set { isDeadNote = value; }
        }

        /// <summary>
        /// The note's own duration, null when it has the beat's.
        /// </summary>
        public GPDuration Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        public int NTuplet
        {
            get { return nTuplet; }
            set { nTuplet = value; }
        }

        public GPDynamic Dynamic
        {
            get { return dynamic; }
            set { dynamic = value; }
        }

        /// <summary>
        /// Stored as given, with no check against the track's fret count.
        /// </summary>
        public int FretNumber
        {
            get { return fretNumber; }
            set { fretNumber = value; }
        }

        public GPFingering FingeringLeftHand
        {
            get { return fingeringLeftHand; }
            set { fingeringLeftHand = value; }
        }

        public GPFingering FingeringRightHand
        {
            get { return fingeringRightHand; }
            set { fingeringRightHand = value; }
        }

        public GPEffectsOnNote Effects
        {
            get { return effects; }
            set { effects = value; }
        }
    }
}
