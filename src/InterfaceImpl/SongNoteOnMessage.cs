/*
 * Note-on message that adds pitch, velocity and fret to the inherited duration. Equality requires
 * another SongNoteOnMessage with the same duration and the same three values. ToString joins them,
 * so fret 3, pitch 55, velocity 100 and duration 4 give F3P55V100D4.
 */
using System;

namespace GuitarTrainer.InterfaceImpl
{
    class SongNoteOnMessage : SongNotationMessage
    {
        private int pitch;
        private int velocity;
        private int fret;

        public SongNoteOnMessage(int pitch, int velocity, int duration, int fret)
            : base(duration)
        {
            this.pitch = pitch;
            this.velocity = velocity;
            this.fret = fret;
        }

        public override bool Equals(object obj)
        {
            if (obj is SongNoteOnMessage && base.Equals(obj))
            {
                SongNoteOnMessage o = (SongNoteOnMessage)obj;
                return pitch == o.pitch && velocity == o.velocity && fret == o.fret;
            }
            else
            {
                return false;
            }
        }

        public override string ToString()
        {
            // The inherited hash code hashes this string, so equal messages get equal hashes.
            return "F" + fret + "P" + pitch + "V" + velocity + base.ToString();
        }

        public int Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        public int Pitch
        {
            get { return pitch; }
            set { pitch = value; }
        }

        public int Fret
        {
            get { return fret; }
            set { fret = value; }
        }
    }
}
