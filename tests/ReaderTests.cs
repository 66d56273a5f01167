/*
 * Checks GPInputStream, GPDuration and the GP4 reader on small pieces built with Gp4Writer. Read
 * writes a one-measure, one-track song header, lets each test append its measure header, track and
 * beats, and parses the result with readPiece. Other tests compare measure-track pairs and use
 * GPAdaptor2 to turn a piece into a Song and count its performed measures.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GuitarTrainer.GP4File;
using GuitarTrainer.GuitarProComponents;
using GuitarTrainer.Interfaces;
using Xunit;
using static GuitarTrainer.Tests.Gp4Writer;

namespace GuitarTrainer.Tests
{
    public class ReaderTests
    {
        private static GP4InputStream Stream(byte[] data)
        {
            return new GP4InputStream(new BinaryReader(new MemoryStream(data)));
        }

        // a piece of one measure and one guitar track; the writer's function writes from the measure header on
        private static GPSong Read(Func<Gp4Writer, Gp4Writer> measure)
        {
            // With one measure and one track, the function must write exactly one measure header,
            // one track and one measure's beats.
            return Stream(measure(new Gp4Writer().Song("t", 120, 1, 1)).ToArray()).readPiece();
        }

        private static Gp4Writer Guitar(Gp4Writer w)
        {
            return w.Track("Guitar", 0, 64, 59, 55, 50, 45, 40);
        }

        [Fact]
        public void ReadersTakeTheirStringFormsAndStopAtTheEnd()
        {
            // The trailing bytes are -2 as an integer, then 200 twice; the last readInt finds no
            // data left.
            GPInputStream s = Stream(new Gp4Writer().StringByte("ab", 5).StringInteger("cde").StringIntegerPlusOne("fg")
                .Int(-2).Byte(200, 200).ToArray());
            // StringByte("ab", 5) wrote 2, then "ab" and three NULs; readStringByte reads all five
            // and keeps the first 2.
            Assert.Equal("ab", s.readStringByte(5));
            Assert.Equal("cde", s.readStringInteger());
            Assert.Equal("fg", s.readStringIntegerPlusOne());
            Assert.Equal(-2, s.readInt());
            // Read signed, the byte 200 is 200 - 256 = -56.
            Assert.Equal(-56, s.readByte());
            Assert.Equal(200, s.readUnsignedByte());
            Assert.ThrowsAny<IOException>(() => s.readInt());
        }

        [Fact]
        public void DurationsRunFromWholeTo128thAndShorterComparesLess()
        {
            for (int b = -2; b <= 5; b++)
            {
                // valueOf shifts by 2: byte -2 gives index 0 and byte 5 gives index 7.
                Assert.Equal(b + 2, GPDuration.valueOf(b).getIndex());
            }
            // compareTo returns the other's index minus this one's: QUARTER (2) - SIXTEENTH (4) =
            // -2.
            Assert.True(GPDuration.SIXTEENTH.compareTo(GPDuration.QUARTER) < 0);
            Assert.True(GPDuration.QUARTER.compareTo(GPDuration.SIXTEENTH) > 0);
            Assert.Equal(0, GPDuration.EIGHTH.compareTo(GPDuration.valueOf(1)));
        }

        [Fact]
        public void AMeasureKeyIsReadAsKeyThenType()
        {
            // Flag 0x43 sets numerator, denominator and key; after 4 and 4 come the key byte 2 and
            // the type byte 1, which are expected as B minor.
            GPSong piece = Read(w => Guitar(w.Byte(0x43, 4, 4, 2, 1)).Int(1).Beat(WHOLE, S(1)).Note(0));
            Assert.Equal("B minor", piece.getMeasures()[0].Tonality.toString());
        }

        [Fact]
        public void AChordDiagramIsReadWholeAndTheNotesAfterItKeepTheirPlace()
        {
            // Flag 0x02 puts a chord diagram before the strings byte: settings bytes, the name in
            // a 20-byte field, tonality bytes, base fret 5, seven fret integers (-1 for unplayed
            // strings), 31 zero bytes and a final 1. Only if the reader takes exactly these bytes
            // are S(2) and fret 1 read as the beat's note.
            GPSong piece = Read(w => Guitar(w.Byte(0x03, 4, 4)).Int(1)
                .Byte(0x02, WHOLE, 1, 1, 0, 0, 0, 12, 4, 0).Int(-1, 2).Byte(0).StringByte("Am", 20).Byte(0, 0, 1, 2, 0)
                .Int(5).Int(0, 1, 2, 2, 0, -1, -1).Byte(new int[1 + 15 + 8 + 7]).Byte(1)
                .Byte(S(2)).Note(1));
            GPBeat beat = piece.getMeasuresTracksPairs()[0].Beats[0];
            Assert.Equal("Am", beat.ChordDiagram.Name);
            Assert.Equal(5, beat.ChordDiagram.BaseFret);
            Assert.True(beat.ChordDiagram.Sharp && beat.ChordDiagram.ChordFingeringDisplayed);
            GPChordDiagram d = beat.ChordDiagram;
            FieldInfo type = typeof(GPTonalityType).GetField("type", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal(new object[] { 2, 1, 2, 0 }, new[] { d.TonalityType, d.TonalityFive, d.TonalityNine, d.TonalityEleven }.Select(type.GetValue));
            // S(2) sets bit 5, the bit that isStringPlayed(5) tests.
            Assert.True(beat.isStringPlayed(5));
            Assert.Equal(1, beat.Notes[0].FretNumber);
        }

        [Fact]
        public void AMixTableChangeReadsTheChangedValuesTheirDurationsAndTracks()
        {
            // After the duration come seven bytes, -1 meaning unchanged and the second (volume)
            // being 10, then the tempo integer 150. Durations follow only for changed values, 2
            // for volume and 3 for tempo. The last byte, 0x01, sets the all-tracks bit of volume
            // alone.
            GPSong piece = Read(w => Guitar(w.Byte(0x03, 4, 4)).Int(1)
                .Byte(0x10, WHOLE, -1, 10, -1, -1, -1, -1, -1).Int(150).Byte(2, 3, 0x01)
                .Byte(S(1)).Note(4));
            GPBeat beat = piece.getMeasuresTracksPairs()[0].Beats[0];
            GPMixTableChange change = beat.mixTableChange;
            Assert.Equal(new[] { 10, 2 }, new[] { change.volume.NewValue, change.volume.ChangeDuration });
            Assert.Equal(new[] { 150, 3 }, new[] { change.tempo.NewValue, change.tempo.ChangeDuration });
            Assert.Equal(-1, change.balance.NewValue);
            Assert.True(change.volume.applyToAllTracks);
            Assert.False(change.balance.applyToAllTracks);
            Assert.Equal(4, beat.Notes[0].FretNumber);
        }

        [Fact]
        public void PairsHoldingTheSameBeatsAreEqual()
        {
            // A pair with one beat differs from an empty pair; two pairs holding the same beat
            // object are equal.
            GPMeasureTrackPair a = new GPMeasureTrackPair(), b = new GPMeasureTrackPair();
            a.Beats.Add(new GPBeat());
            Assert.False(a.equals(b));
            b.Beats.Add(a.Beats[0]);
            Assert.True(a.equals(b));
        }

        [Fact]
        public void ARepeatLeftOpenAtTheEndIsPlayedOnce()
        {
            // Flag 0x07 sets numerator and denominator and opens a repeat (0x04) that no measure
            // closes; the song then has one performed measure.
            GPSong piece = Read(w => Guitar(w.Byte(0x07, 4, 4)).Int(1).Beat(WHOLE, S(1)).Note(0));
            Song song = GPAdaptor2.makeSong(piece);
            Assert.Equal(1, song.getPerformanceMeasureCount());
        }
    }
}
