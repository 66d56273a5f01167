/*
 * A public instance is a table of four vibrato types; valueOf(i) returns entry i for 0 to 3 and
 * throws for other values.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPVibrato
    {
        private int type;
        private GPVibrato[] vibratos = new GPVibrato[4];

        private GPVibrato(int type)
        {
            this.type = type;
        }

        public GPVibrato()
        {
            for (int i = 0; i < vibratos.Length; i++)
            {
                vibratos[i] = new GPVibrato(i);
            }
        }

        public GPVibrato valueOf(int type)
        {
            return vibratos[type];
        }
    }
}
