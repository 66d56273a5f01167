/*
 * One track's part of a measure: its event list, its song track, and virtual tracks fetched by ID.
 */
using System.Collections.Generic;

namespace GuitarTrainer.Interfaces
{
    interface SongMeasureTrack
    {

        SongVirtualTrack getVirtualTrack(int trackID);

        List<SongEvent> Events { get; }

        SongTrack Track { get; }
    }
}
