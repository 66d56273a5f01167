using System.Collections.Generic;

namespace GuitarTrainer.Sound
{
    /// <summary>
    /// Arrangements are used by the Performance to know which sequence of measures to
    /// follow.  The Performance will have one arrangement per performanceTrack, but each
    /// arrangement should use the same list of measures.
    /// </summary>
    interface IArrangement
    {
        /// <summary>
        /// The sequence of measures that should be played.
        /// </summary>
        List<int> MeasureList { get; }
    }
}
