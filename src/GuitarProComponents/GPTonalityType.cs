/*
 * A public instance is a table of three tonality types; valueOf(i) returns entry i for 0 to 2 and
 * throws for other values.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPTonalityType
    {
        private int type;
        private GPTonalityType[] tonalityTypes = new GPTonalityType[3];

        private GPTonalityType(int type)
        {
            this.type = type;
        }

        public GPTonalityType()
        {
            for (int i = 0; i < tonalityTypes.Length; i++)
            {
                tonalityTypes[i] = new GPTonalityType(i);
            }
        }

        public GPTonalityType valueOf(int type)
        {
            return tonalityTypes[type];
        }
    }
}
