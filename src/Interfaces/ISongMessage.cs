namespace GuitarTrainer.Interfaces
{
	/// <summary>
	/// Music data that may be played by a songDevice.
	/// <remarks>
	/// Created: 20 apr 08  15:15:14
	/// </remarks>
	/// </summary>
	interface ISongMessage
	{
		/// <summary>
		/// Listed so that implementations supply equality and a readable form.
		/// </summary>
		bool Equals (object obj);
		int GetHashCode();
		string ToString ();
	}
}
