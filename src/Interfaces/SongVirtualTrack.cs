/*
 * An indexed list of events inside a measure track; events can be added one at a time or as a
 * list, and are read back through Events.
 */
using System;
using System.Collections.Generic;

namespace GuitarTrainer.Interfaces
{
    interface SongVirtualTrack
    {
        SongMeasureTrack MeasureTrack { get; }

        int Index { get; }

        void addEvent(SongEvent e);
        void addEvents(List<SongEvent> events);

        List<SongEvent> Events { get; }
    }
}
