namespace GuitarTrainer.Interfaces
{
	/// <summary>
	/// This class is derived from the java class ISongMeasure
	/// <remarks>
	/// Created: 21 avr 08  23:13:27
	/// </remarks>
	/// </summary>
	interface ISongMeasure : ISongPhrase
	{
		void addTrack(ISongMeasureTrack track);
		/// <summary>
		/// Looks up this measure's part that belongs to the given song track.
		/// </summary>
		ISongMeasureTrack getTrack(ISongTrack track);
		
		int getLength();
		int getIndex();
		
		TimeSignature getTimeSignature();
	}
}
