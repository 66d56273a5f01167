/*
 * Holds one beat as read from a file: its duration, flags, effects, the strings struck and the
 * notes. IsNoteBeat combines the empty and rest flags, and toString renders the duration index,
 * the dot, a rest mark and the fret of every note.
 */
using System.Collections.Generic;

namespace GuitarTrainer.GuitarProComponents
{
    class GPBeat
    {
        private bool isEmpty;
        private bool isRestBeat;
        public bool dottedNotes;
        private GPDuration duration;
        private int nTuplet;
        private GPChordDiagram chordDiagram;
        public string text;
        public GPEffectsOnBeat effects;
        public GPMixTableChange mixTableChange;
        /// <summary>
        /// Seven slots, one per string index 0 to 6; any other index throws.
        /// </summary>
        private bool[] strings = new bool[7];
        private List<GPNote> notes = new List<GPNote>();

        /// <summary>
        /// Bit i of the file's strings byte: 6 is string 1 (the highest), 0 string 7.
        /// </summary>
        public void setStrings(int s, bool played)
        {
            strings[s] = played;
        }

        public bool isStringPlayed(int s)
        {
            return strings[s];
        }

        public string toString()
        {
            // Duration must be set first. A dotted quarter with frets 3 and 5 gives "Duration: 2
            // dotted, fret 3, fret 5".
            string s = "Duration: " + duration.getIndex() + (dottedNotes ? " dotted" : "");
            if (isRestBeat)
            {
                s += ", rest";
            }
            foreach (GPNote note in notes)
            {
                s += ", fret " + note.FretNumber;
            }
            return s;
        }

        public bool IsEmpty
        {
            get { return isEmpty; }
            set { isEmpty = value; }
        }

        public bool IsRestBeat
        {
            get { return isRestBeat; }
            set { isRestBeat = value; }
        }

        public bool IsNoteBeat
        {
            // A beat marked empty or rest is not a note beat, even if notes were added to it.
            get { return !isEmpty && !isRestBeat; }
        }

        public bool DottedNotes
        {
            get { return dottedNotes; }
            set { dottedNotes = value; }
        }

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

        public GPChordDiagram ChordDiagram
        {
            get { return chordDiagram; }
            set { chordDiagram = value; }
        }

        public List<GPNote> Notes
        {
            // Returns the list itself, so callers fill the beat by adding to it.
            get { return notes; }
        }
    }
}
