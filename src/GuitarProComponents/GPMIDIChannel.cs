/*
 * Stores one MIDI channel's settings from a Guitar Pro file: instrument, volume, balance and four
 * effect levels. All start at zero and are set through the properties. toString lists them on one
 * line that ends with a newline.
 */
using System;

namespace GuitarTrainer.GuitarProComponents
{
	class GPMIDIChannel
	{
		int balance;
		int chorus;
		int instrument;
		int phaser;
		int reverb;
		int tremolo;
		int volume;

		public GPMIDIChannel ()
		{
			this.balance = 0;
			this.chorus = 0;
			this.instrument = 0;
			this.phaser = 0;
			this.reverb = 0;
			this.tremolo = 0;
			this.volume = 0;
		}

		public String toString ()
		{
			String s = "Instrument: " + instrument;
			s = s + ", Volume: " + volume;
			s = s + ", Balance: " + balance;
			s = s + ", Chorus: " + chorus;
			s = s + ", Reverb: " + reverb;
			s = s + ", Phaser: " + phaser;
			s = s + ", Tremolo: " + tremolo + "\n";

			return s;
		}

		public int Balance {
			get {
				return balance;
			}
			set {
				balance = value;
			}
		}

		public int Volume {
			get {
				return volume;
			}
			set {
				volume = value;
			}
		}

		public int Tremolo {
			get {
				return tremolo;
			}
			set {
				tremolo = value;
			}
		}

		public int Reverb {
			get {
				return reverb;
			}
			set {
				reverb = value;
			}
		}

		public int Phaser {
			get {
				return phaser;
			}
			set {
				phaser = value;
			}
		}

		public int Instrument {
			get {
				return instrument;
			}
			set {
				instrument = value;
			}
		}

		public int Chorus {
			get {
				return chorus;
			}
			set {
				chorus = value;
			}
		}
	}
}
