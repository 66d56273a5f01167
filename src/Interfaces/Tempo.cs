/*
 * Keeps a tempo in two linked forms, bpm and microseconds per quarter, and each setter recomputes
 * the other.
 */
using System;
namespace GuitarTrainer.Interfaces
{
	class Tempo
	{
		private static String className = "Tempo";

		private const double ONE_MINUTE_IN_MICROSECONDS = 60000000;

		private int beat = 4;
		private double bpm = 120;
		private double usq = 500000;

		public Tempo()
		{
		}

		public int Beat 
		{
			get 
			{
				return this.beat;
			}
			set 
			{
				beat = value;
				recalculateUSQ();
			}
		}

		public double BPM 
		{
			get 
			{
				return this.bpm;
			}
			set 
			{
				bpm = value;
				recalculateUSQ();
			}
		}

		public double USQ 
		{
			get 
			{
				return this.usq;
			}
			set 
			{
				usq = value;
				recalculateBPM();
			}
		}

		private void recalculateUSQ() 
		{
			// bpm 120 with beat 4 gives 120 per minute, so usq = 60000000/120 = 500000, which
			// matches the defaults. With beat 8 the rate is 60 and usq is 1000000.
			double bpu = bpm*4.0/beat;
			usq = ONE_MINUTE_IN_MICROSECONDS/bpu;
		}

		private void recalculateBPM() 
		{
			double bpu = ONE_MINUTE_IN_MICROSECONDS/usq;
			bpm = bpu*beat/4.0;
		}
	}
}
