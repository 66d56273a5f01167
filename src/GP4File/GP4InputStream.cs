/*
 * Reads a version 4 song from a binary stream into a GPSong, field by field in the order the
 * layout stores them. readPiece reads the header text, lyrics, tempo, key and 64 MIDI channels. It
 * then reads all measures, then all tracks, then one beat list per measure and track pair. The
 * private readers nest: a pair reads beats, a beat reads its chord diagram, effects, mix change
 * and notes, and a note reads its effects. Most read a flag byte and read an optional part only
 * when its bit is set, so a missed or reordered read shifts every later field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using GuitarTrainer.GuitarProComponents;

namespace GuitarTrainer.GP4File
{
    class GP4InputStream : GPInputStream
    {
        /// <summary>
        /// Version strings accepted by supportedVersion(string); the match is exact, so case,
        /// spacing and punctuation must all agree.
        /// </summary>
        private static string[] supportedVersions = { "FICHIER GUITAR PRO v.4.00", "FICHIER GUITAR PRO v4.00", "FICHIER GUITAR PRO v4.06", "FICHIER GUITAR PRO L4.06" };
        /// <summary>
        /// Holds the song built by the latest readPiece call; each call replaces it with a new
        /// GPSong.
        /// </summary>
        public GPSong piece;

        public GP4InputStream(BinaryReader fIn)
            : base(fIn)
        {
        }

        public GP4InputStream(GPInputStream gpIn)
            : base(gpIn)
        {
        }

        /// <summary>
        /// Linear search that stops at the first equal entry; a null version throws, since Equals
        /// is called on it.
        /// </summary>
        public static bool supportedVersion(string version)
        {
            bool canRead = false;
            for (int i = 0; i < supportedVersions.Length && !canRead; i++)
            {
                canRead = version.Equals(supportedVersions[i]);
            }
            return canRead;
        }

        /// <summary>
        /// Joins the accepted versions with a newline between entries and none after the last, so
        /// four entries give four lines.
        /// </summary>
        public static string supportedVersion()
        {
            string allVersions = "";
            for (int i = 0; i < supportedVersions.Length; i++)
            {
                allVersions += supportedVersions[i];
                if (i + 1 < supportedVersions.Length) allVersions += "\n";
            }
            return allVersions;
        }

        /// <summary>
        /// Reads the whole song, returns it and also keeps it in piece. The stream must sit at the
        /// version string, or just past it when version is already set.
        /// </summary>
        public GPSong readPiece()
        {
            int i;

            piece = new GPSong();
            // An empty version means the version string has not been read yet, so it is read first
            // as a 30-byte string.
            if (version.Equals(""))
                version = readStringByte(30);
            piece.setVersion(version);
            piece.setTitle(readStringIntegerPlusOne());
            piece.setSubtitle(readStringIntegerPlusOne());
            piece.setInterpret(readStringIntegerPlusOne());
            piece.setAlbum(readStringIntegerPlusOne());
            piece.setAuthorSong(readStringIntegerPlusOne());
            piece.setCopyright(readStringIntegerPlusOne());
            piece.setAuthorPiece(readStringIntegerPlusOne());
            piece.setInstructions(readStringIntegerPlusOne());
            // Reads a note count, then that many strings, each followed by a newline: two notes
            // give two lines that each end in a newline, and zero notes give an empty note.
            int nb = readInt();
            string n = "";
            for (i = 0; i < nb; i++)
            {
                n += readStringIntegerPlusOne();
                n += "\n";
            }
            piece.setNote(n);
            piece.tripletFeel = readBoolean();
            // The lyrics hold one track number and always exactly five lines, each a measure
            // number followed by its text.
            GPTrackLyrics lyrics = new GPTrackLyrics();
            lyrics.setTrackNumber(readInt());
            for (i = 0; i < 5; i++)
            {
                lyrics.setMeasureNumber(i, readInt());
                lyrics.setLine(i, readStringInteger());
            }
            piece.setLyrics(lyrics);
            piece.setTempo(readInt());
            GPKey key = new GPKey();
            piece.setKey(key.valueOf(readByte()));
            piece.setOctave(readInt());
            // Always exactly 64 channel records, whatever the track count.
            for (i = 0; i < 64; i++)
            {
                piece.setChannels(i, readMIDIChannel());
            }
            // Both counts come before any measure data, because measures, tracks and pairs follow
            // in that order.
            int measures = readInt();
            int tracks = readInt();
            List<GPMeasure> ms = piece.getMeasures();
            if (measures > 0)
            {
                GPMeasure previousMeasure;
                GPMeasure tmp;
                // The first measure has no predecessor and every later one is built from the
                // measure before it; measure numbers are 1-based.
                tmp = readMeasure(null);
                tmp.MeasureNumber = 1;
                ms.Add(tmp);
                for (i = 1; i < measures; i++)
                {
                    previousMeasure = ms.ElementAt(i - 1);
                    tmp = readMeasure(previousMeasure);
                    tmp.MeasureNumber = i + 1;
                    ms.Add(tmp);
                }
            }
            List<GPTrack> ts = piece.getTracks();
            for (i = 0; i < tracks; i++)
            {
                ts.Add(readTrack());
            }
            // Pairs are stored measure by measure, then track by track. With 3 measures and 2
            // tracks, six pairs are read, and measure 2 track 1 (zero-based j=1, k=0) sits at
            // index 1*2+0 = 2.
            List<GPMeasureTrackPair> mtps = piece.getMeasuresTracksPairs();
            for (int j = 0; j < measures; j++)
            {
                for (int k = 0; k < tracks; k++)
                {
                    GPMeasureTrackPair m = readMeasureTrackPair();
                    mtps.Add(m);
                }
            }
            return piece;
        }

        /// <summary>
        /// Reads one beat: a flag byte, then optional parts in a fixed order, then a string mask
        /// and one note for each set bit.
        /// </summary>
        private GPBeat readBeat()
        {
            GPBeat beat = new GPBeat();
            int beatType = readUnsignedByte();
            // Bit 0x40 adds a status byte: 0 marks an empty beat, 2 a rest, and any other value
            // marks neither.
            if ((beatType & 0x40) != 0)
            {
                int status = readUnsignedByte();
                beat.IsEmpty = (status == 0);
                beat.IsRestBeat = (status == 2);
            }
            // The dot is a flag only and reads no bytes; the duration byte is always present.
            beat.dottedNotes = ((beatType & 0x01) != 0);
            GPDuration duration = GPDuration.valueOf(readByte());
            beat.Duration = duration;
            // The optional parts must be read in this order: tuplet (0x20), chord diagram (0x02),
            // text (0x04), effects (0x08), mix table change (0x10).
            if ((beatType & 0x20) != 0)
                beat.NTuplet = readInt();
            if ((beatType & 0x02) != 0)
                beat.ChordDiagram = readChordDiagram();
            if ((beatType & 0x04) != 0)
                beat.text = readStringIntegerPlusOne();
            if ((beatType & 0x08) != 0)
                beat.effects = readEffectsOnBeat();
            if ((beatType & 0x10) != 0)
                beat.mixTableChange = readMixTableChange();
            // Only the low seven bits count as strings: a mask of 0x06 marks strings 1 and 2, and
            // two notes follow.
            int stringsPlayed = readUnsignedByte();
            int nbNotes = 0;
            for (int i = 0; i < 7; i++)
            {
                if ((stringsPlayed & (1 << i)) != 0)
                {
                    nbNotes++;
                    beat.setStrings(i, true);
                }
            }
            List<GPNote> notes = beat.Notes;
            // Notes are read in the order of the set bits but are not linked to string numbers
            // here.
            for (int i = 0; i < nbNotes; i++)
            {
                notes.Add(readNote());
            }
            return beat;
        }

        /// <summary>
        /// A color takes four bytes: red, green and blue, then one more read whose value is
        /// dropped.
        /// </summary>
        private GPColor readColor()
        {
            GPColor color = new GPColor();
            color.red = readUnsignedByte();
            color.green = readUnsignedByte();
            color.blue = readUnsignedByte();
            try
            {
                read();
            }
            catch (IOException)
            {
                MessageBox.Show("Error reading color");
                Environment.Exit(0);
            }
            return color;
        }

        /// <summary>
        /// A marker is its name string followed by its four-byte color.
        /// </summary>
        private GPMarker readMarker()
        {
            GPMarker marker = new GPMarker();
            marker.Name = readStringIntegerPlusOne();
            marker.Color = readColor();
            return marker;
        }

        /// <summary>
        /// Reads one measure header from a flag byte; a field whose bit is clear is not read and
        /// keeps whatever value the GPMeasure constructor gave it.
        /// </summary>
        private GPMeasure readMeasure(GPMeasure previous)
        {
            GPMeasure m = new GPMeasure(previous);
            try
            {
                int measureType = readUnsignedByte();
                if ((measureType & 0x01) != 0)
                    m.Numerator = readByte();
                if ((measureType & 0x02) != 0)
                    m.Denominator = readByte();
                // Repeat start (0x04) and double bar (0x80) are flags only and read no bytes.
                m.repeatStart = ((measureType & 0x04) != 0);
                if ((measureType & 0x08) != 0)
                    m.NumberOfRepetitions = readByte();
                if ((measureType & 0x10) != 0)
                    m.NumberOfAlternateEndings = readByte();
                if ((measureType & 0x20) != 0)
                    m.marker = readMarker();
                // Bit 0x40 reads two bytes: the key first, then a second byte that is passed with
                // it to valueOf.
                if ((measureType & 0x40) != 0)
                {
                    int key = readByte();
                    GPKey key2 = new GPKey();
                    m.Tonality = key2.valueOf(key, readByte());
                }
                m.hasDoubleBar = ((measureType & 0x80) != 0);
            }
            catch (IOException e)
            {
                MessageBox.Show("Error reading measure");
                Environment.Exit(0);
            }
            return m;
        }

        /// <summary>
        /// Reads the beat count and then that many beats; a count of zero or less leaves the list
        /// empty.
        /// </summary>
        private GPMeasureTrackPair readMeasureTrackPair()
        {
            GPMeasureTrackPair m = new GPMeasureTrackPair();

            List<GPBeat> beats = m.Beats;
            try
            {
                int nbBeats = readInt();
                GPBeat beat;
                for (int i = 0; i < nbBeats; i++)
                {
                    beat = readBeat();
                    beats.Add(beat);
                }
            }
            catch (IOException e)
            {
                MessageBox.Show("Error reading measure track pair");
                Environment.Exit(0);
            }
            return m;
        }

        /// <summary>
        /// A channel record is an instrument int and six effect bytes, then two bytes that are read
        /// into tmp and dropped.
        /// </summary>
        private GPMIDIChannel readMIDIChannel()
        {
            GPMIDIChannel channel = new GPMIDIChannel();
            const int TWO_BYTES_SIZE = 2;
            byte[] tmp = new byte[TWO_BYTES_SIZE];
            try
            {
                channel.Instrument = readInt();
                channel.Volume = readByte();
                channel.Balance = readByte();
                channel.Chorus = readByte();
                channel.Reverb = readByte();
                channel.Phaser = readByte();
                channel.Tremolo = readByte();
                read(ref tmp);
            }
            catch (IOException e)
            {
                MessageBox.Show("Error reading MIDI Channel");
                Environment.Exit(0);
            }
            return channel;
        }

        /// <summary>
        /// Reads one note: a flag byte, then optional parts in the order the bits are tested below.
        /// </summary>
        private GPNote readNote()
        {
            GPNote note = new GPNote();
            try
            {
                int noteType = readUnsignedByte();
                note.IsAccentuated = (noteType & 0x40) != 0;
                note.IsDotted = (noteType & 0x02) != 0;
                note.IsGhostNote = (noteType & 0x04) != 0;
                // Bit 0x20 is used twice: for a status byte here (2 means tie, 3 means dead) and
                // for the fret byte further down, after duration and dynamic.
                if ((noteType & 0x20) != 0)
                {
                    int st = readUnsignedByte();
                    note.IsTieNote = (st == 2);
                    note.IsDeadNote = (st == 3);
                }
                // Bit 0x01 adds a duration byte and then a tuplet byte.
                if ((noteType & 0x01) != 0)
                {
                    // Any exception from the duration lookup, not only an IOException, ends the
                    // process here.
                    try
                    {
                        note.Duration = GPDuration.valueOf(readByte());
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Error reading note duration");
                        Environment.Exit(0);
                    }
                    note.NTuplet = readByte();
                }
                if ((noteType & 0x10) != 0)
                {
                    GPDynamic dyn = new GPDynamic();
                    note.Dynamic = dyn.valueOf(readByte());
                }
                if ((noteType & 0x20) != 0)
                {
                    note.FretNumber = readByte();
                }
                // Bit 0x80 reads the left-hand fingering before the right-hand fingering.
                if ((noteType & 0x80) != 0)
                {
                    GPFingering fing = new GPFingering();
                    note.FingeringLeftHand = fing.valueOf(readByte());
                    note.FingeringRightHand = fing.valueOf(readByte());
                }
                if ((noteType & 0x08) != 0)
                {
                    note.Effects = readEffectsOnNote();
                }
            }
            catch (IOException e)
            {
                MessageBox.Show("Error reading duration");
                Environment.Exit(0);
            }
            return note;
        }

        /// <summary>
        /// A track record is a flag byte, a 40-byte name, a string count, seven tunings, five ints
        /// and a color.
        /// </summary>
        private GPTrack readTrack()
        {
            GPTrack track = new GPTrack();
            try
            {
                int flags = readUnsignedByte();
                track.isDrumsTrack = (flags & 0x01) != 0;
                track.is12StringedGuitarTrack = (flags & 0x02) != 0;
                track.isBanjoTrack = (flags & 0x04) != 0;
                track.Name = readStringByte(40);
                track.NumberOfStrings = readInt();
                // Seven tuning values are always read, even when NumberOfStrings is lower.
                for (int i = 0; i < 7; i++)
                {
                    track.setStringsTuning(i, readInt());
                }
                track.Port = readInt();
                track.Channel = readInt();
                track.ChannelEffects = readInt();
                track.NumberOfFrets = readInt();
                track.Capo = readInt();
                track.Color = readColor();
            }
            catch (IOException e)
            {
                MessageBox.Show("Error reading track");
                Environment.Exit(0);
            }
            return track;
        }

        private GPChordType readChordType()
        {
            GPChordType type = new GPChordType();
            try
            {
                return type.valueOf(readUnsignedByte());
            }
            catch (IOException e)
            {
                MessageBox.Show("Error reading chord type");
                Environment.Exit(0);
            }
            MessageBox.Show("Error reading chord type");
            return type;
        }

        private GPChordNote readRoot()
        {
            GPChordNote note = new GPChordNote();
            try
            {
                return note.valueOf(readByte());
            }
            catch (IOException e)
            {
                MessageBox.Show("Error reading root");
                Environment.Exit(0);
            }
            MessageBox.Show("Error reading root2");
            return note;
        }

        /// <summary>
        /// Reads a tonality type stored in one byte or in a four-byte int; any other width ends the
        /// process without reading.
        /// </summary>
        private GPTonalityType readTonalityType(int numBytes)
        {
            GPTonalityType type = new GPTonalityType();
            try
            {
                if (numBytes == 1)
                {
                    type = type.valueOf(readUnsignedByte());
                }
                else if (numBytes == 4)
                {
                    type = type.valueOf(readInt());
                }
                else
                {
                    MessageBox.Show("Problem reading tonality type");
                    Environment.Exit(0);
                }
            }
            catch (IOException e)
            {
                MessageBox.Show("Error reading tonality type");
                Environment.Exit(0);
            }
            return type;
        }

        /// <summary>
        /// Reads a chord diagram in the newer layout; the fixed skips keep the fields that follow
        /// in line with the stream.
        /// </summary>
        private GPChordDiagram readChordDiagram()
        {
            GPChordDiagram diag = new GPChordDiagram();
            try
            {
                int header = readUnsignedByte();
                // Header bit 0x01 must be set; if it is clear the process ends before anything
                // else is read.
                if ((header & 0x01) == 0)
                {
                    MessageBox.Show("The chord diagrams in this file are of type GP3 instead of GP4, which is expected. Please try another file");
                    Environment.Exit(0);
                }
                diag.Sharp = readBoolean();
                skip(3);
                diag.Root = readRoot();
                diag.ChordType = readChordType();
                diag.NineElevenThirteen = readUnsignedByte();
                GPChordNote n = new GPChordNote();
                // The bass note is stored as an int, while the root above is a single byte.
                diag.Bass = n.valueOf(readInt());
                diag.TonalityType = readTonalityType(4);
                diag.AddedNote = readUnsignedByte();
                diag.Name = readStringByte(20);
                skip(2);
                diag.TonalityFive = readTonalityType(1);
                diag.TonalityNine = readTonalityType(1);
                diag.TonalityEleven = readTonalityType(1);
                diag.BaseFret = readInt();
                // Frets, barres and fingerings use 1-based indexes: seven frets, five entries each
                // for barre fret, start and end, and seven fingerings.
                for (int i = 1; i <= 7; i++)
                {
                    diag.setFret(i, readInt());
                }
                diag.NumBarres = readUnsignedByte();
                for (int i = 1; i <= 5; i++)
                {
                    diag.setFretOfBarre(i, readUnsignedByte());
                }
                for (int i = 1; i <= 5; i++)
                {
                    diag.setBarreStart(i, readUnsignedByte());
                }
                for (int i = 1; i <= 5; i++)
                {
                    diag.setBarreEnd(i, readUnsignedByte());
                }
                // Eight bytes between the barre data and the fingerings are skipped.
                skip(8);
                for (int i = 1; i <= 7; i++)
                {
                    diag.setFingering(i, readByte());
                }
                diag.ChordFingeringDisplayed = readBoolean();
                return diag;
            }
            catch (IOException e)
            {
                MessageBox.Show("Error reading chord diagram");
                Environment.Exit(0);
            }
            return diag;
        }

        /// <summary>
        /// A grace note is four bytes: fret, dynamic, transition and duration.
        /// </summary>
        private GPGraceNote readGraceNote()
        {
            GPGraceNote gn = new GPGraceNote();
            byte[] tmp = new byte[4];
            try
            {
                for (int i = 0; i < 4; i++)
                {
                    tmp[i] = (byte)readUnsignedByte();
                }
                gn.Fret = tmp[0];
                GPDynamic dyn = new GPDynamic();
                gn.Dynamic = dyn.valueOf(tmp[1]);
                GPGraceNoteTransition tran = new GPGraceNoteTransition();
                gn.Transition = tran.valueOf(tmp[2]);
                // The stored duration counts down from 3: a byte of 1 becomes valueOf(2), and a
                // byte of 3 becomes valueOf(0).
                gn.Duration = GPDuration.valueOf(3 - tmp[3]);
            }
            catch (IOException e)
            {
                MessageBox.Show("Error reading grace note");
                Environment.Exit(0);
            }
            return gn;
        }

        /// <summary>
        /// A bend point is an int position, an int value and a vibrato byte.
        /// </summary>
        private GPBendPoint readBendPoint()
        {
            GPBendPoint p = new GPBendPoint();
            try
            {
                p.Position = readInt();
                p.Value = readInt();
                GPVibrato v = new GPVibrato();
                p.Vibrato = v.valueOf(readByte());
            }
            catch (IOException e)
            {
                MessageBox.Show("Error reading bend point");
                Environment.Exit(0);
            }
            return p;
        }

        /// <summary>
        /// A bend is a type byte and a value int, then a point count followed by that many points.
        /// </summary>
        private GPBend readBend()
        {
            GPBend b = new GPBend();
            GPBendType bt = new GPBendType();
            GPBendType t = bt.valueOf(readByte());
            try
            {
                b.Type = t;
                b.setValue(readInt());
                int np = readInt();
                List<GPBendPoint> ps = b.Points;
                for (int i = 0; i < np; i++)
                {
                    ps.Add(readBendPoint());
                }
            }
            catch (IOException e)
            {
                MessageBox.Show("Error reading bend");
                Environment.Exit(0);
            }
            return b;
        }

        /// <summary>
        /// Two flag bytes come first; the parts that carry data are then read in a fixed order that
        /// mixes bits from both bytes.
        /// </summary>
        private GPEffectsOnNote readEffectsOnNote()
        {
            GPEffectsOnNote effect = new GPEffectsOnNote();
            try
            {
                int h = readUnsignedByte();
                int s = readUnsignedByte();
                // The data order is: bend (first byte 0x01), grace note (first 0x10), tremolo
                // picking (second 0x04), slide (second 0x08), harmonic (second 0x10), trill
                // (second 0x20).
                if ((h & 0x01) != 0)
                    effect.bend = readBend();
                if ((h & 0x10) != 0)
                    effect.graceNote = readGraceNote();
                if ((s & 0x04) != 0)
                    effect.tremoloPicking = GPDuration.valueOf(readUnsignedByte());
                if ((s & 0x08) != 0)
                {
                    GPSlide sl = new GPSlide();
                    effect.slide = sl.valueOf(readByte());
                }
                if ((s & 0x10) != 0)
                {
                    GPHarmonic harm = new GPHarmonic();
                    effect.harmonic = harm.valueOf(readByte());
                }
                if ((s & 0x20) != 0)
                {
                    // A trill is a fret byte followed by a period byte.
                    effect.trill = new GPTrill();
                    effect.trill.Fret = readByte();
                    effect.trill.Period = GPDuration.valueOf(readByte());
                }
                // The remaining bits are flags with no data, so the order they are tested in does
                // not affect the stream.
                if ((h & 0x08) != 0)
                    effect.letRing = true;
                if ((h & 0x02) != 0)
                    effect.hammerOnPullOff = true;
                if ((s & 0x40) != 0)
                    effect.leftHandVibrato = true;
                if ((s & 0x02) != 0)
                    effect.palmMute = true;
                if ((s & 0x01) != 0)
                    effect.staccato = true;
            }
            catch (IOException e)
            {
                MessageBox.Show("Error reading effects on note");
                Environment.Exit(0);
            }
            return effect;
        }

        /// <summary>
        /// Two flag bytes come first. The data order is: tap, slap or pop byte (first 0x20),
        /// tremolo bar bend (second 0x04), two stroke bytes (first 0x40), pick stroke byte (second
        /// 0x02).
        /// </summary>
        private GPEffectsOnBeat readEffectsOnBeat()
        {
            GPEffectsOnBeat effect = new GPEffectsOnBeat();
            try
            {
                int techniqueType = readUnsignedByte();
                int octaveStroke = readUnsignedByte();
                if ((techniqueType & 0x20) != 0)
                {
                    int tpe = readUnsignedByte();
                    // Only the values 1, 2 and 3 are accepted; any other value ends the process.
                    if (tpe == 1)
                        effect.tapping = true;
                    else if (tpe == 2)
                        effect.slapping = true;
                    else if (tpe == 3)
                        effect.popping = true;
                    else
                    {
                        MessageBox.Show("Error reading effects on beat tapping/slapping/popping");
                        Environment.Exit(0);
                    }
                }
                if ((octaveStroke & 0x04) != 0)
                    effect.tremoloBar = readBend();
                if ((techniqueType & 0x40) != 0)
                {
                    // The up stroke is read before the down stroke. A value of 0 leaves the field
                    // unset; any other value maps through 6 minus the value, so 2 gives
                    // valueOf(4).
                    int str = readByte();
                    if (str != 0)
                        effect.upStroke = GPDuration.valueOf(6 - str);
                    str = readByte();
                    if (str != 0)
                        effect.downStroke = GPDuration.valueOf(6 - str);
                }
                if ((octaveStroke & 0x01) != 0)
                    effect.hasRasgueado = true;
                if ((octaveStroke & 0x02) != 0)
                {
                    GPPickStroke ps = new GPPickStroke();
                    effect.pickStrokes = ps.valueOf(readByte());
                }
            }
            catch (IOException e)
            {
                MessageBox.Show("Error reading effects on beat");
                Environment.Exit(0);
            }
            return effect;
        }

        /// <summary>
        /// Reads a mix table change into eight elements in this fixed order: instrument, volume,
        /// balance, chorus, reverb, phaser, tremolo, tempo.
        /// </summary>
        private GPMixTableChange readMixTableChange()
        {
            int[] changed = new int[8];
            GPMixTableChange change = new GPMixTableChange();
            GPMixTableElement[] elems = new GPMixTableElement[8];
            for (int i = 0; i < 8; i++)
            {
                elems[i] = new GPMixTableElement();
            }
            change.instrument = elems[0];
            change.volume = elems[1];
            change.balance = elems[2];
            change.chorus = elems[3];
            change.reverb = elems[4];
            change.phaser = elems[5];
            change.tremolo = elems[6];
            change.tempo = elems[7];
            try
            {
                int nbChangedElems = 0;
                int tmp;
                int i;
                // The first seven values are signed bytes and tempo is an int; a value of -1 means
                // unchanged. The changed array collects the indexes of changed elements but leaves
                // out the instrument at index 0.
                for (i = 0; i < 7; i++)
                {
                    tmp = readByte();
                    if (i != 0 && tmp != -1)
                    {
                        changed[nbChangedElems] = i;
                        nbChangedElems++;
                    }
                    elems[i].NewValue = tmp;
                }
                // After the loop i is 7, so a changed tempo is recorded as index 7.
                tmp = readInt();
                if (tmp != -1)
                {
                    changed[nbChangedElems] = i;
                    nbChangedElems++;
                }
                elems[7].NewValue = tmp;
                // One duration byte follows for each recorded element, in recorded order. With
                // volume and tempo changed, changed holds 1 and 7, and two bytes go to volume and
                // then to tempo.
                for (i = 0; i < nbChangedElems; i++)
                {
                    tmp = readByte();
                    if (elems[changed[i]].NewValue != -1)
                        elems[changed[i]].ChangeDuration = tmp;
                }
                // Bits 0 to 5 of this byte mark volume through tremolo as applying to all tracks;
                // tempo is marked as applying to all tracks in every case.
                int all = readUnsignedByte();
                for (i = 0; i < 6; i++)
                {
                    if ((all & (1 << i)) != 0)
                        elems[i + 1].applyToAllTracks = true;
                }
                elems[7].applyToAllTracks = true;
            }
            catch (IOException e)
            {
                MessageBox.Show("Error reading mix table change");
                Environment.Exit(0);
            }
            return change;
        }
    }
}
