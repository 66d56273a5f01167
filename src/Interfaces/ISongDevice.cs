namespace GuitarTrainer.Interfaces
{
	/// <summary>
	/// Provides a MIDI channel for this object
	/// <remarks>
	/// Created: 21 apr 08  17:02:51
	/// </remarks>
	/// </summary>
	interface ISongDevice
	{
		/// <summary>
		/// The MIDI channel that this object's music data is played on.
		/// </summary>
		int Channel { get; }
	}
}
