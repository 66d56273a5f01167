/*
 * A note-off message that points back to the note-on message it ends, and bases both its equality
 * and its text on that source message.
 */
using System;
using GuitarTrainer.Interfaces;

namespace GuitarTrainer.InterfaceImpl
{
    class SongNoteOffMessage : SongMessageImpl
    {
        private SongNoteOnMessage source;

        public SongNoteOffMessage(SongNoteOnMessage source)
        {
            this.source = source;
        }

        public SongNoteOnMessage Source
        {
            get { return this.source; }
        }

        public override bool Equals(object obj)
        {
            if (obj is SongNoteOffMessage)
            {
                SongNoteOffMessage other = (SongNoteOffMessage)obj;
                // Two note-offs are equal exactly when their source note-ons are equal.
                return source.Equals(other.source);
            }
            return false;
        }

        public override string ToString()
        {
            // Adds OFF to the source's text, so a source that prints as X gives XOFF.
            return source.ToString() + "OFF";
        }
    }
}
