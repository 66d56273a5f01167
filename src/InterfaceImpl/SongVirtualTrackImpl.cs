/*
 * Collects the events of one string within a measure-track and keeps a back reference to that
 * measure-track and the string index. Each added event is stamped with this virtual track before
 * being stored, so events can find their owner.
 */
using System.Collections.Generic;
using GuitarTrainer.Interfaces;

namespace GuitarTrainer.InterfaceImpl
{
    /// <summary>
    /// The events of one string of a measure-track.
    /// </summary>
    class SongVirtualTrackImpl : SongVirtualTrack
    {
        private SongMeasureTrackImpl measureTrack;
        private int index;
        private List<SongEvent> events = new List<SongEvent>();

        public SongVirtualTrackImpl(SongMeasureTrackImpl measureTrack, int index)
        {
            this.measureTrack = measureTrack;
            this.index = index;
        }

        public SongMeasureTrack MeasureTrack
        {
            get { return measureTrack; }
        }

        public int Index
        {
            get { return index; }
        }

        public void addEvent(SongEvent e)
        {
            // Overwrites any earlier owner, so an event added to two virtual tracks sits in both
            // lists but points only at the last one.
            e.VirtualTrack = this;
            events.Add(e);
        }

        public void addEvents(List<SongEvent> events)
        {
            foreach (SongEvent e in events)
            {
                addEvent(e);
            }
        }

        public List<SongEvent> Events
        {
            // Returns the live list, so events added to it directly are not stamped with this
            // virtual track the way addEvent stamps them.
            get { return events; }
        }
    }
}
