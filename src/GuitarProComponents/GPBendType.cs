/*
 * A public instance serves as a table of the 12 bend types: valueOf(i) returns entry i and
 * toString gives its name, so valueOf(2).toString() is "Bend and release". Indices outside 0 to 11
 * throw, and entries from two tables are different objects.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPBendType
    {
        private int type;
        private GPBendType[] bendTypes = new GPBendType[12];
        private string[] bendTypesNames = { "None", "Bend", "Bend and release", "Bend, release and bend", "Pre-bend", "Pre-bend and release", "Dip", "Dive", "Release (up)", "Inverted dip", "Return", "Release (down)" };

        private GPBendType(int type)
        {
            this.type = type;
        }

        public GPBendType()
        {
            for (int i = 0; i < bendTypes.Length; i++)
            {
                bendTypes[i] = new GPBendType(i);
            }
        }

        public GPBendType valueOf(int type)
        {
            return bendTypes[type];
        }

        public string toString()
        {
            return bendTypesNames[type];
        }
    }
}
