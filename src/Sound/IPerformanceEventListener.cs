namespace GuitarTrainer.Sound
{
    /// <summary>
    /// The performanceEventListener is used to tell the sound what to play.  The sound
    /// also uses the listener to work out when to stop playing notes
    /// <remarks>
    /// Created: 29-dec-07 16:29:00
    /// </remarks>
    /// </summary>
    interface IPerformanceEventListener
    {
        /// <summary>
        /// Called for each performance event; the sound also uses these calls to know when to stop
        /// notes.
        /// </summary>
        void onEvent(PerformanceEvent e);
    }
}
