/*
 * Converts a parsed Guitar Pro song into the Song model. It first builds one SongTrack per Guitar
 * Pro track, with MIDI devices and channel settings. It then walks the measures and turns each
 * into a SongMeasure, or into a repeated phrase when a repeat starts there. Durations are worked
 * out at a high resolution and divided by PPQ_SCALE_FACTOR only when event times are set. The
 * measure and measure/track-pair enumerators are shared across the recursive phrase builders,
 * which move them forward in step.
 */
using System;
using System.Collections.Generic;
using GuitarTrainer.GuitarProComponents;
using GuitarTrainer.InterfaceImpl;

namespace GuitarTrainer.Interfaces
{
	class GPAdaptor2
	{
		private const int PPQ_HIGH_RESOLUTION = 2882880;
		private const int PPQ_SCALE_FACTOR = 285;

		public static Song makeSong (GPSong piece)
		{
			Tempo tempo = new Tempo ();

			tempo.BPM = piece.getTempo ();

			// Integer division sets the song resolution: 2882880 / 285 = 10115 ticks per quarter
			// note.
			Song song = new SongImpl (PPQ_HIGH_RESOLUTION / PPQ_SCALE_FACTOR, tempo);

			List<GPMeasure> measures = piece.getMeasures ();
			List<GPTrack> tracks = piece.getTracks ();

			// Song track ids start at 1, matching song.getTrack(ti) in makeSongMeasure.
			int channelIndex = 1;

			foreach (GPTrack track in tracks) {
				int port = track.Port;
				int channel = track.Channel;
				int effectsChannel = track.ChannelEffects;
				// Flattens port and channel, both counted from 1, to a channel index from 0: port
				// 1, channel 10 gives 9, and port 2, channel 1 gives 16.
				int midiChannelIndex = (port - 1) * 16 + (channel - 1);

				GPMIDIChannel gpChannel = piece.getChannels (midiChannelIndex);

				int numberOfStrings = track.NumberOfStrings;

				SongTrack gtTrack = new SongTrackImpl (channelIndex, numberOfStrings);

				gtTrack.PrimaryDevice = new SongDeviceImpl (port, channel);

				// A secondary device is added only when effects use a different channel from the
				// main one.
				if (channel != effectsChannel) {
					gtTrack.SecondaryDevice = new SongDeviceImpl (port, effectsChannel);
				}

				gtTrack.BendSensitivity = 2;

				int instrument = gpChannel.Instrument;

				gtTrack.Program = instrument;
				// Each channel value is multiplied by 8; a stored volume of 10 becomes 80.
				gtTrack.Volume = 8 * gpChannel.Volume;
				gtTrack.Pan = 8 * gpChannel.Balance;
				gtTrack.Chorus = 8 * gpChannel.Chorus;
				gtTrack.Reverb = 8 * gpChannel.Reverb;
				gtTrack.Tremolo = 8 * gpChannel.Tremolo;
				gtTrack.Phaser = 8 * gpChannel.Phaser;

				song.addTrack (gtTrack);

				channelIndex++;
			}

			List<GPMeasureTrackPair> measureTrackPairs = piece.getMeasuresTracksPairs ();


			IEnumerator<GPMeasure> mEnum = measures.GetEnumerator ();
			IEnumerator<GPMeasureTrackPair> mtpEnum = measureTrackPairs.GetEnumerator ();

			// Each call to phraseFactory may take further measures from mEnum, so this loop only
			// starts the next phrase.
			while (mEnum.MoveNext()) {
				SongPhrase sp = phraseFactory (song, mEnum, mtpEnum, tracks);
				song.addPhrase (sp);
			}

			return song;
		}

		private static SongPhrase phraseFactory (Song song, IEnumerator<GPMeasure> mEnum, IEnumerator<GPMeasureTrackPair> mtpEnum, List<GPTrack> tracks)
		{
			SongPhrase sp = null;
			GPMeasure gpMeasure = mEnum.Current;

			if (gpMeasure.RepeatStart) {
				sp = makeRepeatedSongPhrase (song, mEnum, mtpEnum, tracks);
			} else {
				sp = makeSongMeasure (song, mEnum, mtpEnum, tracks);
			}

			return sp;
		}

		/// <summary>
		/// Groups measures until one has a nonzero repetition count, which becomes the count for
		/// the group; nested repeat starts become nested phrases through phraseFactory. If the
		/// measures run out first, the count is 1.
		/// </summary>
		private static RepeatedSongPhrase makeRepeatedSongPhrase (Song song, IEnumerator<GPMeasure> mEnum, IEnumerator<GPMeasureTrackPair> mtpEnum, List<GPTrack> tracks)
		{
			SongPhraseList spl;

			spl = new SongPhraseListImpl ();
			spl.addPhrase (makeSongMeasure (song, mEnum, mtpEnum, tracks));

			GPMeasure gpMeasure = mEnum.Current;
			int count = gpMeasure.NumberOfRepetitions;

			while (count == 0) {
				if (!mEnum.MoveNext()) {
					count = 1;
					break;
				}

				SongPhrase sp = phraseFactory (song, mEnum, mtpEnum, tracks);

				spl.addPhrase (sp);
				count = mEnum.Current.NumberOfRepetitions;
			}

			RepeatedSongPhrase rsp = new RepeatedSongPhraseImpl (spl, count);

			return rsp;
		}

		private static SongMeasure makeSongMeasure (Song song, IEnumerator<GPMeasure> mEnum, IEnumerator<GPMeasureTrackPair> mtpEnum, List<GPTrack> tracks)
		{
			GPMeasure gpMeasure = mEnum.Current;

			int numerator = gpMeasure.Numerator;
			int denominator = gpMeasure.Denominator;
			// Measure length in high-resolution ticks: 4/4 gives 4 * 2882880 * 4 / 4 = 11531520.
			int measureLength = (4 * PPQ_HIGH_RESOLUTION * numerator) / denominator;

			TimeSignature timeSignature = new TimeSignature (numerator, denominator);

			SongMeasure measure = new SongMeasureImpl (gpMeasure.MeasureNumber, measureLength / PPQ_SCALE_FACTOR, timeSignature);

			// Track indices start at 1 to match the song's track ids.
			for (int ti = 1; ti <= tracks.Count; ti++) {

				GPTrack gpt = tracks[ti - 1];
				int capo = gpt.Capo;
				int numStrings = gpt.NumberOfStrings;
				int[] strState = new int[numStrings];

				int index;

				for (index = 0; index < numStrings; index++) {
					strState[index] = gpt.getStringsTuning (index);
				}

				// Takes one measure/track pair per track per measure, so the pairs must be ordered
				// by measure first and by track within each measure.
				mtpEnum.MoveNext ();

				GPMeasureTrackPair mtp = mtpEnum.Current;

				SongMeasureTrack smt = new SongMeasureTrackImpl (song.getTrack (ti));

				measure.addTrack (smt);
				List<GPBeat> beats = mtp.Beats;
				int time = 0;

				foreach (GPBeat beat in beats) {
					GPDuration dur = beat.Duration;
					bool dotted = beat.DottedNotes;
					int nTuplet = beat.NTuplet;
					int duration = calculateDuration (dur, dotted, nTuplet);

					if (beat.IsNoteBeat) {
						List<GPNote> notes = beat.Notes;
						List<int> playedStrings = new List<int> ();

						// Collects played Guitar Pro string numbers from 6 down to 0, and notes
						// are matched to them in that order.
						for (index = 6; index >= 0; index--) {
							if (beat.isStringPlayed (index)) {
								playedStrings.Add (index);
							}
						}

						IEnumerator<GPNote> noteEnum = notes.GetEnumerator ();
						IEnumerator<int> stringEnum = playedStrings.GetEnumerator ();

						while (noteEnum.MoveNext()) {
							// Will be out of sync if there are more notes in the list
							// than there are set strings in the mask.
							if (!stringEnum.MoveNext()) {
								break;
							}

							int guitarProStringNumber = stringEnum.Current;
							// Reverses the string number, so Guitar Pro string 6 maps to string 0
							// of the track.
							int trackStringNumber = 6 - guitarProStringNumber;

							GPNote gn = noteEnum.Current;

							int durat = duration;
							GPDuration ndur = gn.Duration;

							// A note with its own duration overrides the beat duration for that
							// note only; the beat time still moves forward by the beat duration.
							if (ndur != null) {
								bool ndotted = gn.IsDotted;
								int nntuplet = gn.NTuplet;

								durat = calculateDuration (ndur, ndotted, nntuplet);
							}

							SongVirtualTrack svt = smt.getVirtualTrack (trackStringNumber);
							// Start and end are scaled separately from high-resolution time: a
							// quarter note at time 0 gives ontime 0 and offtime 2882880 / 285 =
							// 10115.
							int ontime = time / PPQ_SCALE_FACTOR;
							int offtime = (time + durat) / PPQ_SCALE_FACTOR;

							if (gn.IsTieNote) {
								svt.addEvent (new SongEventImpl (ontime, new SongTieMessage (offtime - ontime)));
							} else {
								int fretNumber = gn.FretNumber;
								int playedFretNumber = fretNumber + capo;

								GPDynamic gpd = gn.Dynamic;
								int velocity = DynamicsHash.velocityOf (gpd);
								// The MIDI note is the tuning of the open string plus fret and
								// capo.
								int noteNumber = strState [trackStringNumber] + playedFretNumber;

								svt.addEvent (new SongEventImpl (ontime, new SongNoteOnMessage (noteNumber, velocity, offtime - ontime, playedFretNumber)));
							}
						}
					}

					time += duration;
				}

				// A short measure only shows a message; a measure longer than its time signature
				// allows ends the process with code 1.
				if (time != measureLength) {
					System.Windows.Forms.MessageBox.Show ("Measure: " + gpMeasure.MeasureNumber + " track: " + ti + " length mismatch. Expected " + measureLength + ", got " + time);

					if (time > measureLength) {
						System.Environment.Exit (1);
					}
				}
			}

			return measure;
		}

		/// <summary>
		/// Halves a whole note (4 * 2882880 ticks) once per step of the duration index, so index 2
		/// gives 2882880; dotting adds half, and a tuplet scales the result by TimeOf / Notes from
		/// the TripletHash entry.
		/// </summary>
		private static int calculateDuration (GPDuration duration, bool dotted, int nTuplet)
		{
			int duration_index = duration.getIndex ();
			int durationValue = (4 * PPQ_HIGH_RESOLUTION) >> duration_index;

			if (dotted) {
				durationValue += durationValue >> 1;
			}

			if (nTuplet != 0) {
				TripletValue tv = TripletHash.getTriplet (nTuplet);

				durationValue *= tv.TimeOf;
				durationValue /= tv.Notes;
			}

			return durationValue;
		}
	}
}
