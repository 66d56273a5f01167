/*
 * Maps the pick-stroke codes 0, 1 and 2 to three GPPickStroke instances and to their display
 * names. The public constructor builds the three through the private one, which sets only the
 * code, so the inner instances have an empty table of their own.
 */
using System;

namespace GuitarTrainer.GuitarProComponents
{
    class GPPickStroke
    {
        int type;

        private GPPickStroke none;
	    private GPPickStroke upward;
        private GPPickStroke downward;

        private GPPickStroke[] pickStrokes = new GPPickStroke[3];
        private String[] pickStrokesNames = { "None",
											"Upward",
											"Downard"};

        private GPPickStroke(int type)
        {
            this.type = type;
        }

        public GPPickStroke()
        {
            this.none = new GPPickStroke(0);
			pickStrokes[0] = this.none;

			this.upward = new GPPickStroke(1);
			pickStrokes[1] = this.upward;

			this.downward = new GPPickStroke(2);
			pickStrokes[2] = this.downward;
        }

        /// <summary>
        /// type must be 0, 1 or 2; other values throw IndexOutOfRangeException.
        /// </summary>
        public GPPickStroke valueOf(int type)
        {
            return (pickStrokes[type]);
        }

        public String toString()
        {
            return (this.pickStrokesNames[this.type]);
        }

		public GPPickStroke None 
		{
			get {return none;}
		}

		public GPPickStroke Upward 
		{
			get {return upward;}
		}

		public GPPickStroke Downward 
		{
			get {return downward;}
		}
    }
}
