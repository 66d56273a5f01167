/*
 * Plain public fields for the effects on a beat, left null or false until they are set.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPEffectsOnBeat
    {
        public bool tapping;
        public bool slapping;
        public bool popping;
        public GPBend tremoloBar;
        public GPDuration upStroke;
        public GPDuration downStroke;
        public bool hasRasgueado;
        public GPPickStroke pickStrokes;
    }
}
