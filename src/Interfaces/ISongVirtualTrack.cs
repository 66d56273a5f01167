using System;
using System.Collections.Generic;
using System.Linq;

namespace GuitarTrainer.Interfaces
{
	/// <summary>
	/// A track within a measure (there are four of these within a measure). Each virtual track contains
	/// a score-track, and a performance-track. The performance track may be different from the score track.
	/// During playback, only the virtual track will be used, and so the player must pick the correct
	/// track (based on change-up events or repeats).
	/// <remarks>
	/// Created: 21 apr 08  9:47:57
	/// </remarks>
	/// </summary>
	interface ISongVirtualTrack
	{
		/// <summary>
		/// The measure track that this virtual track belongs to; see
		/// ISongMeasureTrack.getVirtualTrack.
		/// </summary>
		ISongMeasureTrack MeasureTrack { get; }
		int Index { get; }
		void addEvent(ISongEvent e);
		/// <summary>
		/// The bulk form of addEvent, taking a whole list of events at once.
		/// </summary>
		void addEvents(List<ISongEvent> events);
		List<ISongEvent> Events { get; }
	}
}
