namespace GuitarTrainer.Interfaces
{
	/// <summary>
	/// This class is derived from the java class IRepeatedSongPhrase
	/// <remarks>
	/// Created: 22 avr 08  22:41:50
	/// </remarks>
	/// </summary>
	interface IRepeatedSongPhrase : ISongPhrase
	{
		ISongPhrase getPhrase();
		
		/// <summary>
		/// How many times the phrase returned by getPhrase is repeated.
		/// </summary>
		int getRepeatCount();
	}
}
