namespace GuitarTrainer.Interfaces
{
	/// <summary>
	/// The main container for all other objects that contain music data.
	/// <remarks>
	/// Created: 21 apr 08  23:21:48
	/// </remarks>
	/// </summary>
	interface ISong : ISongPhraseList
	{
		int Resolution { get; }
		/// <summary>
		/// Score measures follow the notation, while performance measures follow the order actually
		/// played.
		/// </summary>
		ISongMeasure getSongScoreMeasure(int measure);
		ISongMeasure getSongPerformanceMeasure(int measure);
		void addTrack(ISongTrack st);
		int TrackCount { get; }
		ISongTrack getTrack(int t);
		Tempo Tempo { get; }
	}
}
