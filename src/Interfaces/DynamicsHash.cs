/*
 * Maps a dynamic's index to a MIDI velocity through a static table built once. An index missing
 * from the table shows a message box and falls back to the forte velocity, 95.
 */
using System.Collections;
using GuitarTrainer.GuitarProComponents;

namespace GuitarTrainer.Interfaces
{
	class DynamicsHash
	{
		private const int FORTE_VELOCITY = 95;
		private static Hashtable dynamicsHash = createHash ();

		// MIDI velocity of each dynamic, from ppp (1) to fff (8)
		private static Hashtable createHash ()
		{
			Hashtable hash = new Hashtable ();

			hash.Add (1, 15);
			hash.Add (2, 31);
			hash.Add (3, 47);
			hash.Add (4, 63);
			hash.Add (5, 79);
			hash.Add (6, FORTE_VELOCITY);
			hash.Add (7, 111);
			hash.Add (8, 127);

			return hash;
		}

		public static int velocityOf (GPDynamic dynamic)
		{
			// The Hashtable indexer gives null for a missing key rather than throwing, and the
			// check below relies on that.
			object velocity = dynamicsHash [dynamic.getIndex ()];

			if (velocity == null) {
				System.Windows.Forms.MessageBox.Show (
					"Unexpected dynamic " + dynamic.toString () +
					" found, go to forte");

				velocity = FORTE_VELOCITY;
			}

			return (int)velocity;
		}
	}
}
