/*
 * A track described by its index and string count, with one virtual track per string. Primary and
 * secondary devices are settable and start null. Controller values such as program, volume, pan
 * and effect levels start at 0 until set.
 */
using GuitarTrainer.Interfaces;

namespace GuitarTrainer.InterfaceImpl
{
    /// <summary>
    /// A track of the song, with one virtual track for each string.
    /// </summary>
    class SongTrackImpl : SongTrack
    {
        private int index;
        private int numberOfStrings;

        public SongTrackImpl(int index, int numberOfStrings)
        {
            this.index = index;
            this.numberOfStrings = numberOfStrings;
        }

        public int VirtualTrackCount
        {
            // Equals the string count given at construction, for example 6 for a six-string
            // guitar.
            get { return numberOfStrings; }
        }

        public SongDevice PrimaryDevice { get; set; }
        public SongDevice SecondaryDevice { get; set; }

        public int BendSensitivity { get; set; }
        public int Program { get; set; }
        public int Volume { get; set; }
        public int Pan { get; set; }
        public int Chorus { get; set; }
        public int Reverb { get; set; }
        public int Tremolo { get; set; }
        public int Phaser { get; set; }
    }
}
