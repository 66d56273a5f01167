/*
 * Holds the events of one track within one measure, split into one virtual track per index up to
 * the track's VirtualTrackCount. GPAdaptor2 uses a track string number as that index. Events
 * gathers every virtual track's events into a new list ordered by time.
 */
using System;
using System.Collections.Generic;
using GuitarTrainer.Interfaces;

namespace GuitarTrainer.InterfaceImpl
{
	class SongMeasureTrackImpl : SongMeasureTrack
	{
		SongTrack track;
		List<SongVirtualTrack> virtualTracks;

		public SongMeasureTrackImpl (SongTrack track)
		{
			this.track = track;

			virtualTracks = new List<SongVirtualTrack>(track.VirtualTrackCount);

			for (int index = 0; index < track.VirtualTrackCount; index++) {
				virtualTracks.Add (new SongVirtualTrackImpl (this, index));
			}
		}

		/// <summary>
		/// The comparison is a time difference, so an earlier event sorts first.
		/// </summary>
		private int sortByTime (SongEvent s1, SongEvent s2)
		{
			return s1.Time - s2.Time;
		}

		public SongVirtualTrack getVirtualTrack (int trackID)
		{
			return virtualTracks [trackID];
		}

		public List<SongEvent> Events {
			get {
				List<SongEvent> events = new List<SongEvent> ();

				for (int index = 0; index < virtualTracks.Count; index++) {
					SongVirtualTrack svt = virtualTracks [index];

					foreach (SongEvent se in svt.Events) {
						events.Add (se);
					}
				}

				// List.Sort is not stable, so events that share a time may come out in any order.
				events.Sort (sortByTime);

				return events;
			}

		}

		public SongTrack Track {
			get {
				return track;
			}
		}
	}
}
