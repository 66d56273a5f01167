/*
 * Builds Guitar Pro 4 data in memory. Each chained call appends to one MemoryStream and returns
 * the writer, and callers must append the parts in the file's order. Song, Track, Beat, Note and
 * the string forms write the layouts GPInputStream reads back. TwoTracks is a ready piece, and
 * Opening hands such data to Form1 through its private members. The assembly attribute makes the
 * tests run one at a time.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GuitarTrainer;
using WMPLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GuitarTrainer.Tests
{
    /// <summary>
    /// Writes Guitar Pro 4 data for the tests, in the layout that GP4InputStream reads.
    /// </summary>
    class Gp4Writer
    {
        /// <summary>
        /// Duration bytes as the file stores them, from -2 for a whole note up to 1 for an eighth.
        /// TIE and DEAD are note status bytes; Note's default of 1 is a plain note.
        /// </summary>
        public const int WHOLE = -2, HALF = -1, QUARTER = 0, EIGHTH = 1;
        public const int TIE = 2, DEAD = 3;

        private MemoryStream bytes = new MemoryStream();

        // the bit of a string (from 1, the highest) in a beat's strings byte
        public static int S(int stringNumber)
        {
            // String 1 sets bit 6 (0x40) and string 6 sets bit 1 (0x02); for example, S(2) | S(3)
            // is 0x20 | 0x10 = 0x30.
            return 1 << (7 - stringNumber);
        }

        public Gp4Writer Byte(params int[] values)
        {
            foreach (int value in values)
            {
                // Only the low 8 bits are kept, so -1 is written as 255.
                bytes.WriteByte((byte)value);
            }
            return this;
        }

        public Gp4Writer Int(params int[] values)
        {
            foreach (int value in values)
            {
                // BitConverter uses the machine's byte order and BinaryReader.ReadInt32 reads
                // little-endian, so the two agree on little-endian machines.
                bytes.Write(BitConverter.GetBytes(value), 0, 4);
            }
            return this;
        }

        public Gp4Writer StringByte(string s, int size)
        {
            // A length byte, then the text padded with NULs to size bytes; a text longer than size
            // is written whole, not cut.
            return Byte(s.Length).Chars(s.PadRight(size, '\0'));
        }

        public Gp4Writer StringInteger(string s)
        {
            return Int(s.Length).Chars(s);
        }

        public Gp4Writer StringIntegerPlusOne(string s)
        {
            // For "fg" this writes the integer 3, the byte 2, then 'f' and 'g', with no padding.
            return Int(s.Length + 1).StringByte(s, s.Length);
        }

        private Gp4Writer Chars(string s)
        {
            foreach (char c in s)
            {
                // Each char is written as one byte, its low 8 bits.
                Byte(c);
            }
            return this;
        }

        // the piece up to its measure headers: version, texts, tempo, key, 64 MIDI channels, counts
        public Gp4Writer Song(string title, int tempo, int measures, int tracks)
        {
            // The version text in a 30-byte field, then the title and seven more empty texts.
            StringByte("FICHIER GUITAR PRO v4.06", 30).StringIntegerPlusOne(title);
            for (int i = 0; i < 7; i++)
            {
                StringIntegerPlusOne("");
            }
            Int(0).Byte(0).Int(0);
            for (int i = 0; i < 5; i++)
            {
                Int(0).StringInteger("");
            }
            Int(tempo).Byte(0).Int(0);
            for (int i = 0; i < 64; i++)
            {
                // Each of the 64 channels takes an integer and eight bytes, 12 bytes each and 768
                // in all.
                Int(25).Byte(13, 8, 0, 0, 0, 0, 0, 0);
            }
            // The counts of measures and tracks; the caller writes the measure headers next.
            return Int(measures, tracks);
        }

        // tuning from string 1 (the highest); port 1, channel 1, effects channel 2, 24 frets
        public Gp4Writer Track(string name, int capo, params int[] tuning)
        {
            // A flags byte of 0, the name in a 40-byte field and the count of strings. Seven
            // tuning integers always follow, with zeros after the last string.
            Byte(0).StringByte(name, 40).Int(tuning.Length);
            for (int i = 0; i < 7; i++)
            {
                Int(i < tuning.Length ? tuning[i] : 0);
            }
            return Int(1, 1, 2, 24, capo).Byte(255, 0, 0, 0);
        }

        public Gp4Writer Beat(int duration, int strings)
        {
            // Flags of 0 mean no extra parts. The strings byte follows the duration, and one Note
            // is expected for each set bit.
            return Byte(0, duration, strings);
        }

        public Gp4Writer Triplet(int duration, int strings)
        {
            // Flag 0x20 puts an integer tuplet count, 3 here, between the duration and the strings
            // byte.
            return Byte(0x20, duration).Int(3).Byte(strings);
        }

        public Gp4Writer Rest(int duration)
        {
            // Flag 0x40 puts a status byte before the duration; status 2 makes the beat a rest,
            // and a strings byte of 0 gives it no notes.
            return Byte(0x40, 2, duration, 0);
        }

        public Gp4Writer Note(int fret, int status = 1)
        {
            // Flag 0x20 means a status byte follows, and the fret comes after it.
            return Byte(0x20, status, fret);
        }

        public byte[] ToArray()
        {
            return bytes.ToArray();
        }

        // two tracks, three measures: 4/4; 4/4 opening a repeat; 3/4 closing it, played twice
        public static byte[] TwoTracks(int tempo)
        {
            // Headers: 0x03 sets 4/4; 0x04 opens a repeat; 0x09 sets the numerator to 3 and closes
            // the repeat with a count of 2. Each measure's guitar beats come before its bass
            // beats. Measure 1: four quarters, then one whole. Measure 2: three triplet eighths
            // (one quarter), a quarter rest and a half, then one whole. Measure 3: a half and a
            // tied quarter, then a half dotted by flag 0x01, both three quarters.
            return new Gp4Writer().Song("Two Tracks", tempo, 3, 2)
                .Byte(0x03, 4, 4).Byte(0x04).Byte(0x09, 3, 2)
                .Track("Guitar", 2, 64, 59, 55, 50, 45, 40).Track("Bass", 0, 43, 38, 33, 28)
                .Int(4).Beat(QUARTER, S(1)).Note(0).Beat(QUARTER, S(1)).Note(1)
                .Beat(QUARTER, S(1)).Note(3).Beat(QUARTER, S(1)).Note(5)
                .Int(1).Beat(WHOLE, S(4)).Note(0)
                .Int(5).Triplet(EIGHTH, S(1)).Note(7).Triplet(EIGHTH, S(1)).Note(8).Triplet(EIGHTH, S(1)).Note(10)
                .Rest(QUARTER).Beat(HALF, S(2) | S(3)).Note(3).Note(2)
                .Int(1).Beat(WHOLE, S(3)).Note(2)
                .Int(2).Beat(HALF, S(6)).Note(3).Beat(QUARTER, S(6)).Note(3, TIE)
                .Int(1).Byte(0x01, HALF, S(2)).Note(0, DEAD)
                .ToArray();
        }
    }

    static class Opening
    {
        // what File > Open does once its two dialogs have given a .gp4 and an .mp3 file
        public static WindowsMediaPlayer Open(Form1 form, byte[] gp4, string mp3)
        {
            // A fixed name in the temporary folder, overwritten by each call.
            string path = Path.Combine(Path.GetTempPath(), "guitar-trainer-test.gp4");
            File.WriteAllBytes(path, gp4);
            WindowsMediaPlayer player = new WindowsMediaPlayer();
            player.URL = mp3;
            // Places the player in Form1's private wplayer field before the song is read.
            Field("wplayer").SetValue(form, player);
            // Calls the private readAndShow with the path and a reader opened on the file.
            typeof(Form1).GetMethod("readAndShow", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { path, new BinaryReader(File.Open(path, FileMode.Open)) });
            // Shows the form, so its controls are created and can lay out and paint.
            form.Show();
            return player;
        }

        public static FieldInfo Field(string name)
        {
            return typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }
    }
}
