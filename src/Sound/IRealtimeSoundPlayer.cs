namespace GuitarTrainer.Sound
{
    /// <summary>
    /// This class generates time-based events (like a timer, but with much better
    /// accuracy than the Windows standard timer, as long as Thread.sleep works correctly).
    /// However, the realtime-sound player uses the actual track-timing information, and
    /// actually triggers events on the basis of human time (milliseconds) rather than
    /// elapsed sample-time.
    /// <remarks>
    /// Created: 29-dec-07 15:50:25
    /// </remarks>
    /// </summary>
    interface IRealtimeSoundPlayer : ISoundPlayer, ITimerSettings
    {
        /// <summary>
        /// Listeners get time-based events, fired in milliseconds rather than in sample time.
        /// </summary>
        void addTimerListener(IPerformanceTimerListener listener);

        void stop();

        void waitForCompletion();
    }
}
