using System;
using ROSongMessage = GuitarTrainer.Interfaces.SongMessage;
using ROSongVirtualTrack = GuitarTrainer.Interfaces.SongVirtualTrack;
using ROSongEvent = GuitarTrainer.Interfaces.SongEvent;

namespace GuitarTrainer.InterfaceImpl
{
    class SongEventImpl : ROSongEvent
    {
        private ROSongVirtualTrack virtualTrack;
        private int time;
        private ROSongMessage message;

        public SongEventImpl(int time, ROSongMessage message)
        {
            this.time = time;
            this.message = message;
        }

        public override bool Equals(object obj)
        {
            if (obj is ROSongEvent)
            {
                ROSongEvent o = (ROSongEvent)obj;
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

        public ROSongMessage Message
        {
            get { return message; }
            set { message = value; }
        }

        public ROSongVirtualTrack VirtualTrack
        {
            get { return virtualTrack; }
            set { virtualTrack = value; }
        }

    }
}
