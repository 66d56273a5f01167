/*
 * Models the nine Guitar Pro dynamic levels, from Invalid (type 0) to FFF (type 8). The public
 * constructor builds one instance per level and stores each in the dynamics array at its own type,
 * so valueOf(type) returns that instance and toString reads the name at the same index.
 */
namespace GuitarTrainer.GuitarProComponents
{
	class GPDynamic
	{
		int type;

		GPDynamic invalid;
		GPDynamic ppp;
		GPDynamic pp;
		GPDynamic p;
		GPDynamic mp;
		GPDynamic mf;
		GPDynamic f;
		GPDynamic ff;
		GPDynamic fff;

		GPDynamic[] dynamics = new GPDynamic[9];

		string[] dynamicsName =
			{ "Invalid", "PPP", "PP", "P", "MP", "MF", "F", "FF", "FFF" };

		private GPDynamic (int type)
		{
			this.type = type;
		}

		public GPDynamic ()
		{
			invalid = new GPDynamic (0);
			dynamics[0] = invalid;

			ppp = new GPDynamic (1);
			dynamics[1] = ppp;

			pp = new GPDynamic (2);
			dynamics[2] = pp;

			p = new GPDynamic (3);
			dynamics[3] = p;

			mp = new GPDynamic (4);
			dynamics[4] = mp;

			mf = new GPDynamic (5);
			dynamics[5] = mf;

			f = new GPDynamic (6);
			dynamics[6] = f;

			ff = new GPDynamic (7);
			dynamics[7] = ff;

			fff = new GPDynamic (8);
			dynamics[8] = fff;
		}

		public int getIndex ()
		{
			return type;
		}

		/// <summary>
		/// Indexes the array directly, so a type outside 0–8 throws IndexOutOfRangeException.
		/// </summary>
		public GPDynamic valueOf (int type)
		{
			return dynamics [type];
		}

		public string toString ()
		{
			return dynamicsName [type];
		}

		public GPDynamic Invalid {
			get {
				return invalid;
			}
		}

		public GPDynamic Ppp {
			get {
				return ppp;
			}
		}

		public GPDynamic Pp {
			get {
				return pp;
			}
		}

		public GPDynamic P {
			get {
				return p;
			}
		}

		public GPDynamic Mp {
			get {
				return mp;
			}
		}

		public GPDynamic Mf {
			get {
				return mf;
			}
		}

		public GPDynamic F {
			get {
				return f;
			}
		}

		public GPDynamic Ff {
			get {
				return ff;
			}
		}

		public GPDynamic Fff {
			get {
				return fff;
			}
		}
	}
}
