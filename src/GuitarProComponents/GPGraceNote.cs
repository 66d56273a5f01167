/*
 * Holds a grace note's fret, dynamic, transition and duration, with toString for display.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPGraceNote
    {
        private int fret;
        private GPDynamic dynamic;
        private GPGraceNoteTransition transition;
        private GPDuration duration;

        public string toString()
        {
            // Dynamic and Transition must be set first; a "Slide" transition ends the text with ",
            // Transition: Slide".
            return "Fret: " + fret + ", Dynamic: " + dynamic.toString() + ", Transition: " + transition.toString();
        }

        public int Fret
        {
            get { return fret; }
            set { fret = value; }
        }

        public GPDynamic Dynamic
        {
            get { return dynamic; }
            set { dynamic = value; }
        }

        public GPGraceNoteTransition Transition
        {
            get { return transition; }
            set { transition = value; }
        }

        public GPDuration Duration
        {
            get { return duration; }
            set { duration = value; }
        }
    }
}
