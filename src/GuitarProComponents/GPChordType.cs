/*
 * A public instance is a table of 15 chord types; valueOf(i) returns entry i for 0 to 14 and
 * throws outside that range.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPChordType
    {
        private int type;
        private GPChordType[] chordTypes = new GPChordType[15];

        private GPChordType(int type)
        {
            this.type = type;
        }

        public GPChordType()
        {
            for (int i = 0; i < chordTypes.Length; i++)
            {
                chordTypes[i] = new GPChordType(i);
            }
        }

        public GPChordType valueOf(int type)
        {
            return chordTypes[type];
        }
    }
}
