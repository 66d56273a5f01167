namespace GuitarTrainer.Interfaces
{
	/// <summary>
	/// A musical event within a song.
	/// <remarks>
	/// Created: 20 apr 08  13:42:51
	/// </remarks>
	/// </summary>
	interface ISongEvent
	{	
		int Time { get; }
		ISongMessage Message { get; }
		
		/// <summary>
		/// Equals, GetHashCode and ToString are listed to make them part of the event contract.
		/// </summary>
		bool Equals (object obj);
		int GetHashCode();
		string ToString ();
		ISongVirtualTrack VirtualTrack { get; set; }
	}
}
