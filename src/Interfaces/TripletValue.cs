/*
 * Read-only pair of two integers, notes and timeOf, fixed when the constructor runs.
 */
namespace GuitarTrainer.Interfaces
{
	class TripletValue
	{
		private int notes;
		private int timeOf;

		public TripletValue( int notes, int timeOf)
		{
            this.notes = notes;
            this.timeOf = timeOf;
		}

		public int Notes
		{
			get {return notes;}
		}

		public int TimeOf
		{
			get {return timeOf;}
		}
	}
}
