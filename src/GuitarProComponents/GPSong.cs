/*
 * Holds everything read from one song file: text fields, lyrics, tempo, key, octave, 64 MIDI
 * channel slots, and the lists of measures, tracks and measure-track pairs. The constructor
 * creates the channel array and the three empty lists. The getters return those lists themselves,
 * so the song is filled by adding to them.
 */
using System.Collections.Generic;

namespace GuitarTrainer.GuitarProComponents
{
    class GPSong
    {
        /// <summary>
        /// With 16 channels per port in getChannels' index, 64 slots cover ports 1 to 4.
        /// </summary>
        private const int NUMBER_OF_CHANNELS = 64;

        private string version;
        private string title;
        private string subtitle;
        private string interpret;
        private string album;
        private string authorSong;
        private string copyright;
        private string authorPiece;
        private string instructions;
        private string note;
        public bool tripletFeel;
        private GPTrackLyrics lyrics;
        private int tempo;
        private GPKey key;
        private int octave;
        private GPMIDIChannel[] channels;
        private List<GPMeasure> measures;
        private List<GPTrack> tracks;
        private List<GPMeasureTrackPair> measuresTracksPairs;

        public GPSong()
        {
            // Each slot stays null until setChannels fills it.
            channels = new GPMIDIChannel[NUMBER_OF_CHANNELS];
            measures = new List<GPMeasure>();
            tracks = new List<GPTrack>();
            measuresTracksPairs = new List<GPMeasureTrackPair>();
        }

        public void setVersion(string version)
        {
            this.version = version;
        }

        public void setTitle(string title)
        {
            this.title = title;
        }

        public void setSubtitle(string subtitle)
        {
            this.subtitle = subtitle;
        }

        public void setInterpret(string interpret)
        {
            this.interpret = interpret;
        }

        public void setAlbum(string album)
        {
            this.album = album;
        }

        public void setAuthorSong(string authorSong)
        {
            this.authorSong = authorSong;
        }

        public void setCopyright(string copyright)
        {
            this.copyright = copyright;
        }

        public void setAuthorPiece(string authorPiece)
        {
            this.authorPiece = authorPiece;
        }

        public void setInstructions(string instructions)
        {
            this.instructions = instructions;
        }

        public void setNote(string note)
        {
            this.note = note;
        }

        public void setLyrics(GPTrackLyrics lyrics)
        {
            this.lyrics = lyrics;
        }

        public void setTempo(int tempo)
        {
            this.tempo = tempo;
        }

        public int getTempo()
        {
            return tempo;
        }

        public void setKey(GPKey key)
        {
            this.key = key;
        }

        public void setOctave(int octave)
        {
            this.octave = octave;
        }

        public void setChannels(int index, GPMIDIChannel channel)
        {
            // index must be 0 to 63; port 2, channel 3 maps to (2 - 1) * 16 + (3 - 1) = 18.
            channels[index] = channel;
        }

        /// <summary>
        /// The channel of index (port - 1) * 16 + (channel - 1).
        /// </summary>
        public GPMIDIChannel getChannels(int index)
        {
            return channels[index];
        }

        public List<GPMeasure> getMeasures()
        {
            // This is the list itself, so changes made through it change the song.
            return measures;
        }

        public List<GPTrack> getTracks()
        {
            return tracks;
        }

        /// <summary>
        /// The pairs measure by measure, track by track.
        /// </summary>
        public List<GPMeasureTrackPair> getMeasuresTracksPairs()
        {
            // With 3 tracks in that order, measure 2 track 1 sits at (2 - 1) * 3 + (1 - 1) = 3.
            return measuresTracksPairs;
        }
    }
}
