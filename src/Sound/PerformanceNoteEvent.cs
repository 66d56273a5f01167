/*
 * Wraps a song event with the stream and offset that PerformanceEvent keeps.
 */
using GuitarTrainer.Interfaces;

namespace GuitarTrainer.Sound
{
	class PerformanceNoteEvent : PerformanceEvent
	{
		SongEvent se;

		public PerformanceNoteEvent (EventStream stream, int offset, SongEvent e)
			: base (stream, offset)
		{
			this.se = e;
		}

		public SongEvent Event {
			get {
				return se;
			}
		}
	}
}
