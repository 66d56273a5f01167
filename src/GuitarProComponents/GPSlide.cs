/*
 * Enum-like slide kinds. The public constructor builds seven instances with codes -2 to 4 and
 * keeps each at index code + 2 in a table that valueOf reads. The names live in a per-object array
 * that every constructor fills, so toString works on any instance.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPSlide
    {
        private int type;
        public GPSlide fromAbove;
        public GPSlide fromBelow;
        public GPSlide noSlide;
        public GPSlide shiftSlide;
        public GPSlide legatoSlide;
        public GPSlide outDownward;
        public GPSlide outUpward;
        private GPSlide[] slides = new GPSlide[7];
        private string[] slidesNames = { "Slide into from above", "Slide into from below", "No slide", "Shift slide", "Legato slide", "Slide out downwards", "Slide out upwards" };

        /// <summary>
        /// An object made here gets an empty slides table, so valueOf only works on an object made
        /// with the public constructor.
        /// </summary>
        private GPSlide(int type)
        {
            this.type = type;
        }

        public GPSlide()
        {
            fromAbove = new GPSlide(-2);
            fromBelow = new GPSlide(-1);
            noSlide = new GPSlide(0);
            shiftSlide = new GPSlide(1);
            legatoSlide = new GPSlide(2);
            outDownward = new GPSlide(3);
            outUpward = new GPSlide(4);
            slides[0] = fromAbove;
            slides[1] = fromBelow;
            slides[2] = noSlide;
            slides[3] = shiftSlide;
            slides[4] = legatoSlide;
            slides[5] = outDownward;
            slides[6] = outUpward;
        }

        /// <summary>
        /// For example, -1 gives index 1, the fromBelow instance; codes outside -2 to 4 throw
        /// IndexOutOfRangeException.
        /// </summary>
        public GPSlide valueOf(int type)
        {
            return slides[type + 2];
        }

        /// <summary>
        /// Negative codes add 2 and the others add 1, so -2 gives 0, -1 gives 1, 0 also gives 1,
        /// and 4 gives 5.
        /// </summary>
        public int getIndex()
        {
            int i;

            if (type < 0)
                i = type + 2;
            else
                i = type + 1;
            return i;
        }

        public string toString()
        {
            return slidesNames[type + 2];
        }

        public GPSlide FromAbove
        {
            get { return fromAbove; }
        }

        public GPSlide FromBelow
        {
            get { return fromBelow; }
        }

        public GPSlide NoSlide
        {
            get { return noSlide; }
        }

        public GPSlide ShiftSlide
        {
            get { return shiftSlide; }
        }

        public GPSlide LegatoSlide
        {
            get { return legatoSlide; }
        }

        public GPSlide OutDownward
        {
            get { return outDownward; }
        }

        public GPSlide OutUpward
        {
            get { return outUpward; }
        }
    }
}
