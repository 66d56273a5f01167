/*
 * Pairs a song message with a time, plus an optional virtual track. Equals matches any SongEvent
 * with the same time and an equal message, and ignores the virtual track. The hash comes from
 * ToString, which gives "T" followed by the time and then the message text; time 480 starts
 * "T480".
 */
using System;
using GuitarTrainer.Interfaces;

namespace GuitarTrainer.InterfaceImpl
{
    class SongEventImpl : SongEvent
    {
        private SongVirtualTrack virtualTrack;
        private int time;
        private SongMessage message;

        public SongEventImpl(int time, SongMessage message)
        {
            this.time = time;
            this.message = message;
        }

        public override bool Equals(object obj)
        {
            if (obj is SongEvent)
            {
                SongEvent o = (SongEvent)obj;
                return time == o.Time && message.Equals(o.Message);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override String ToString()
        {
            return "T" + time + message.ToString();
        }

        public int Time
        {
            get { return time; }
            set { time = value; }
        }

        public SongMessage Message
        {
            get { return message; }
            set { message = value; }
        }

        public SongVirtualTrack VirtualTrack
        {
            get { return virtualTrack; }
            set { virtualTrack = value; }
        }

    }
}
