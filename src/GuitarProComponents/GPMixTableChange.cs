/*
 * Describes one mix table change in which each of eight effects is optional, with null meaning
 * that it is not set. toString joins only the set parts, each prefixed with ", ", and when balance
 * is null TrimStart strips the leading separator; with only tempo and volume set the text starts
 * "tempo: ". When nothing is set it returns "empty MixTableChange".
 */
using System;

namespace GuitarTrainer.GuitarProComponents
{
    class GPMixTableChange
    {
        public GPMixTableElement balance;
        public GPMixTableElement chorus;
        public GPMixTableElement instrument;
        public GPMixTableElement phaser;
        public GPMixTableElement reverb;
        public GPMixTableElement tempo;
        public GPMixTableElement tremolo;
        public GPMixTableElement volume;

		public GPMixTableChange()
		{
			balance = null;
			chorus = null;
			instrument = null;
			phaser = null;
			reverb = null;
			tempo = null;
			tremolo = null;
			volume = null;
		}

		public String toString() {
			String b = "";

			if (balance != null) {
				b = "balance: " + balance.toString();
			}
			
			if (chorus != null) {
				b += ", chorus: " + chorus.toString();
			}
			
			if (instrument != null) {
				b += ", instrument: " + instrument.toString();
			}
			
			if (phaser != null) {
				b += ", phaser: " + phaser.toString();
			}
			
			if (reverb != null) {
				b += ", reverb: " + reverb.toString();
			}
			
			if (tempo != null) {
				b += ", tempo: " + tempo.toString();
			}
			
			if (tremolo != null) {
				b += ", tremolo: " + tremolo.toString();
			}
			
			if (volume != null) {
				b += ", volume: " + volume.toString();
			}
			
			return b == "" ? "empty MixTableChange" : b.TrimStart(',', ' ');
		}
    }
}
