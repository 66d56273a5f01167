/*
 * Maps Guitar Pro harmonic codes to harmonic kinds. The codes are not consecutive (0, 1, 3, 4, 5,
 * 15, 17, 22), so each instance keeps both its code (type) and its position in harmonicValues
 * (index). The public constructor builds the eight instances and stores them by position, which
 * lets valueOf turn a code into its instance and toString turn a position into its name.
 */
namespace GuitarTrainer.GuitarProComponents
{
	class GPHarmonic
	{
		int index;
		int type;

		GPHarmonic none;
		GPHarmonic natural;
		GPHarmonic tapped;
		GPHarmonic pitch;
		GPHarmonic semi;
		GPHarmonic artificial5;
		GPHarmonic artificial7;
		GPHarmonic artificial12;

		int[] harmonicValues = new int[] { 0, 1, 3, 4, 5, 15, 17, 22 };
		GPHarmonic[] harmonics = new GPHarmonic[8];

		string[] harmonicStrings = new string[]
			{"None", "Natural", "Tapped", "Pitch", "Semi", "Artificial + 5", "Artificial + 7", "Artificial + 12" };

		private GPHarmonic (int value)
		{
			type = value;
			index = indexOf (type);
		}

		public GPHarmonic ()
		{
			none = new GPHarmonic (0);
			harmonics[0] = none;

			natural = new GPHarmonic (1);
			harmonics[1] = natural;

			tapped = new GPHarmonic (3);
			harmonics[2] = tapped;

			pitch = new GPHarmonic (4);
			harmonics[3] = pitch;

			semi = new GPHarmonic (5);
			harmonics[4] = semi;

			artificial5 = new GPHarmonic (15);
			harmonics[5] = artificial5;

			artificial7 = new GPHarmonic (17);
			harmonics[6] = artificial7;

			artificial12 = new GPHarmonic (22);
			harmonics[7] = artificial12;
		}

		/// <summary>
		/// Scans harmonicValues from the end and returns the position of the first match, or -1
		/// when the code is not listed.
		/// </summary>
		private int indexOf (int value)
		{
			bool found = false;
			int index = -1;

			for (int i = harmonicValues.Length - 1; (!found) && (i >= 0); i--) {
				found = (harmonicValues [i] == value);

				if (found) {
					index = i;
				}
			}

			return index;
		}

		/// <summary>
		/// Unknown codes give null: 2 is not in the table, so valueOf(2) returns null.
		/// </summary>
		public GPHarmonic valueOf (int value)
		{
			GPHarmonic harmonic = null;
			int index = indexOf (value);

			if (index >= 0) {
				harmonic = harmonics [index];
			}

			return harmonic;
		}

		/// <summary>
		/// Gives the readable name when the index is a valid position; otherwise it falls back to a
		/// diagnostic such as "Harmonic (type = 2, index = -1)".
		/// </summary>
		public string toString ()
		{
			string s = "Harmonic (type = " + type + ", index = " + index + ")";

			if ((index >= 0) && (index < harmonicValues.Length)) {
				s = harmonicStrings [index];
			}

			return s;
		}

		public GPHarmonic None {
			get {
				return none;
			}
		}

		public GPHarmonic Natural {
			get {
				return natural;
			}
		}

		public GPHarmonic Tapped {
			get {
				return tapped;
			}
		}

		public GPHarmonic Pitch {
			get {
				return pitch;
			}
		}

		public GPHarmonic Semi {
			get {
				return semi;
			}
		}

		public GPHarmonic Artificial5 {
			get {
				return artificial5;
			}
		}

		public GPHarmonic Artificial7 {
			get {
				return artificial7;
			}
		}

		public GPHarmonic Artificial12 {
			get {
				return artificial12;
			}
		}
	}
}
