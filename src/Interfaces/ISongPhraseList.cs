namespace GuitarTrainer.Interfaces
{
	/// <summary>
	/// This class is derived from the java class ISongPhraseList
	/// <remarks>
	/// Created: 21 avr 08  23:06:08
	/// </remarks>
	/// </summary>
	interface ISongPhraseList : ISongPhrase
	{
		void addPhrase(ISongPhrase phrase);
		/// <summary>
		/// Returns a phrase added by addPhrase; PhraseCount tells how many there are.
		/// </summary>
		ISongPhrase getPhrase(int index);
		
		int PhraseCount { get; }
	}
}
