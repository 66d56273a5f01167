/*
 * Enum-like fingering values built from objects. Each GPFingering made with the public constructor
 * builds seven private instances with codes -2 to 4 and keeps them in a table at index code + 2.
 * valueOf maps a code to its instance, and toString maps an instance back to a name through a
 * static name table shared by all objects.
 */
using System;

namespace GuitarTrainer.GuitarProComponents
{
    class GPFingering
    {
        private int type;
        private GPFingering unknown;
        private GPFingering noFinger;
        private GPFingering thumb;
        private GPFingering index;
        private GPFingering middleFinger;
        private GPFingering ringFinger;
        private GPFingering littleFinger;
        private GPFingering[] fingerings = new GPFingering[7];
        private static string[] fingeringsNames = new string[7];

        /// <summary>
        /// An instance made here has an empty table, so valueOf must be called on an object made
        /// with the public constructor.
        /// </summary>
        private GPFingering(int type)
        {
            this.type = type;
        }

        /// <summary>
        /// Also refills the static names each time, so toString works on any instance once one
        /// object has been built this way.
        /// </summary>
        public GPFingering()
        {
            unknown = new GPFingering(-2);
            fingerings[0] = unknown;
            fingeringsNames[0] = "Unknown";
            noFinger = new GPFingering(-1);
            fingerings[1] = noFinger;
            fingeringsNames[1] = "No finger";
            thumb = new GPFingering(0);
            fingerings[2] = thumb;
            fingeringsNames[2] = "Thumb";
            index = new GPFingering(1);
            fingerings[3] = index;
            fingeringsNames[3] = "Index";
            middleFinger = new GPFingering(2);
            fingerings[4] = middleFinger;
            fingeringsNames[4] = "Middle finger";
            ringFinger = new GPFingering(3);
            fingerings[5] = ringFinger;
            fingeringsNames[5] = "Ring finger";
            littleFinger = new GPFingering(4);
            fingerings[6] = littleFinger;
            fingeringsNames[6] = "Little finger";
        }

        /// <summary>
        /// Code 1 gives index 3, the Index instance; a code below -2 or above 4 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public GPFingering valueOf(int type)
        {
            return fingerings[type + 2];
        }

        public string toString()
        {
            return fingeringsNames[type + 2];
        }

        public GPFingering Unknown
        {
            get { return unknown; }
        }

        public GPFingering NoFinger
        {
            get { return noFinger; }
        }

        public GPFingering Thumb
        {
            get { return thumb; }
        }

        public GPFingering Index
        {
            get { return index; }
        }

        public GPFingering MiddleFinger
        {
            get { return middleFinger; }
        }

        public GPFingering RingFinger
        {
            get { return ringFinger; }
        }

        public GPFingering LittleFinger
        {
            get { return littleFinger; }
        }
    }
}
