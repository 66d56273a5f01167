namespace GuitarTrainer.Interfaces
{
	/// <summary>
	/// This class is derived from the java class ISongPhrase
	/// <remarks>
	/// Created: 21 avr 08  22:57:44
	/// </remarks>
	/// </summary>
	interface ISongPhrase
	{
		/// <summary>
		/// Score counts follow the notation, while performance counts follow the order played.
		/// </summary>
		int getScoreMeasureCount();
		ISongMeasure getScoreMeasure(int measure);
		
		int getPerformanceMeasureCount();
		ISongMeasure getPerformanceMeasure(int measure);
	}
}
