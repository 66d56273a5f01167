using System.Collections.Generic;

namespace GuitarTrainer.Interfaces
{
    /// <summary>
    /// Each song-measure will have four track objects that represent the four tracks in
    /// a GP file. under normal playback, all measuretracks are played together. In the
    /// case of repeats and jumps, on a per-track basis, this device can work out the
    /// correct sequence of virtual tracks to play, so that change-ups work correctly.
    /// </summary>
    interface ISongMeasureTrack
    {
        List<ISongEvent> Events { get; }
        ISongTrack Track { get; }
        /// <summary>
        /// Returns the virtual track for trackID; per the summary, the player picks among these to
        /// handle repeats and jumps.
        /// </summary>
        ISongVirtualTrack getVirtualTrack(int trackID);
    }
}
