/*
 * Holds one change in a mix table: the new value, how long the change takes, and whether it covers
 * all tracks.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPMixTableElement
    {
        private int newValue;
        private int changeDuration;
        public bool applyToAllTracks;

        public string toString()
        {
            // Value 100, duration 2 and all tracks give "100 in 2, all tracks".
            return newValue + " in " + changeDuration + (applyToAllTracks ? ", all tracks" : "");
        }

        /// <summary>
        /// -1 when the value does not change.
        /// </summary>
        public int NewValue
        {
            get { return newValue; }
            set { newValue = value; }
        }

        public int ChangeDuration
        {
            get { return changeDuration; }
            set { changeDuration = value; }
        }
    }
}
