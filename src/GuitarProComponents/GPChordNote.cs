namespace GuitarTrainer.GuitarProComponents
{
    class GPChordNote
    {
        private int type;
        private GPChordNote[] chordNotes = new GPChordNote[13];

        private GPChordNote(int type)
        {
            this.type = type;
        }

        public GPChordNote()
        {
            for (int i = 0; i < chordNotes.Length; i++)
            {
                chordNotes[i] = new GPChordNote(i - 1);
            }
        }

        // -1 is a customised chord, 0 to 11 are C to B (a file may give 12 for C)
        public GPChordNote valueOf(int type)
        {
            return chordNotes[type % 12 + 1];
        }
    }
}
