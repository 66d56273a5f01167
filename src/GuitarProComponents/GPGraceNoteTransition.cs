/*
 * A public instance is a table of four transitions: valueOf(i) gives entry i and toString gives
 * its name, so valueOf(3) prints "Hammer". Indices outside 0 to 3 throw.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPGraceNoteTransition
    {
        private int type;
        private GPGraceNoteTransition[] transitions = new GPGraceNoteTransition[4];
        private string[] transitionsNames = { "None", "Slide", "Bend", "Hammer" };

        private GPGraceNoteTransition(int type)
        {
            this.type = type;
        }

        public GPGraceNoteTransition()
        {
            for (int i = 0; i < transitions.Length; i++)
            {
                transitions[i] = new GPGraceNoteTransition(i);
            }
        }

        public GPGraceNoteTransition valueOf(int type)
        {
            return transitions[type];
        }

        public string toString()
        {
            return transitionsNames[type];
        }
    }
}
