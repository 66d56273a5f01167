/*
 * Supplies the tuplet ratios that GPAdaptor2 uses to scale note durations, kept in a static table
 * keyed by the tuplet number.
 */
using System.Collections;

namespace GuitarTrainer.Interfaces
{
	class TripletHash
	{
		private static string className = "TripletHash";
		private static Hashtable tripletHash = createHash ();

		private static Hashtable createHash ()
		{
			Hashtable hash = new Hashtable ();

			hash.Add (1, new TripletValue (1, 1));
			hash.Add (3, new TripletValue (3, 2));
			hash.Add (5, new TripletValue (5, 4));
			hash.Add (6, new TripletValue (6, 4));
			hash.Add (7, new TripletValue (7, 4));
			hash.Add (9, new TripletValue (9, 8));
			hash.Add (10, new TripletValue (10, 8));
			hash.Add (11, new TripletValue (11, 8));
			hash.Add (12, new TripletValue (12, 8));
			hash.Add (13, new TripletValue (13, 8));

			return hash;
		}

		/// <summary>
		/// A tuplet number with no entry shows a message and returns (1, 1), the same value as key
		/// 1.
		/// </summary>
		public static TripletValue getTriplet (int n)
		{
			TripletValue tv = (TripletValue)tripletHash [n];

			if (tv == null) {
				System.Windows.Forms.MessageBox.Show (
					"Unexpected triplet value " + n + 
					" found, go to non-triplet");

				tv = new TripletValue (1, 1);
			}

			return tv;
		}
	}
}
