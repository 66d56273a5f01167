/*
 * Wraps another sound player, given through Player, and sends start, stop, completion waits,
 * close, listener setup and performance assignment on to it. arrange turns a song and a measure
 * order into a Performance: it passes this object's timer frequency and note-event setting on to
 * the wrapped player if it supports them, lets that player create the Performance, fills it with
 * time signature changes, timer events and each virtual track's musical events, and then gives it
 * to the wrapped player. Player must be set before any other call, and the casts in stop,
 * waitForCompletion and the add-listener methods throw if the wrapped player lacks those
 * interfaces.
 */
using System;
using GuitarTrainer.Interfaces;
using System.Collections.Generic;
using GuitarTrainer.Audio;

namespace GuitarTrainer.Sound
{

    class MasterPlayer : RealtimeSoundPlayer, TimerSettings, EventSoundPlayer, ISoundPlayer, EventSettings
    {

        /// <summary>
        /// Passed to the wrapped player and to every Performance that arrange builds; the default
        /// is 4.
        /// </summary>
        int timerFrequency = 4;

        public int TimerFrequency {

            set { this.timerFrequency = value; }
        }

        private bool noteEventsEnabled = false;

        public bool EnableNoteEvents
        {

            set { this.noteEventsEnabled = value; }
        }

        /** The actual performing sound player */
        private ISoundPlayer soundPlayer;
        public ISoundPlayer Player { set { this.soundPlayer = value; } }

        /** Adds the specified listener to receive performance events from this player. */
        public void addEventListener(PerformanceEventListener listener)
        {
            ((EventSoundPlayer)soundPlayer).addEventListener(listener);
        }

        /** Adds the specified listener to receive performance timer events from this player. */
        public void addTimerListener(IPerformanceTimerListener listener)
        {
            ((RealtimeSoundPlayer)soundPlayer).addTimerListener(listener);
        }

        /**
			Loads the song and arrangement into
			a performance that can then be played
			by the specified players. The performance
			will actually be created by the player
			and then set on the player.
		*/
        public Performance arrange(Song song, Arrangement arr)
        {
            Arrangement arrangement = null;
            // With no arrangement given, a DefaultArrangement built from the song decides the
            // measure order.
            if (arr == null) {
                arrangement = new DefaultArrangement(song);
            } else {
                arrangement = arr;
            }

            int trackCount = song.TrackCount;
            // Holds song measure numbers in playing order, so one measure may show up more than
            // once; its count, not the song's measure count, sets how long the performance is.
            List<int> sequence = arrangement.MeasureList;
            int measureCount = sequence.Count;

            if (this.soundPlayer is TimerSettings) {
                ((TimerSettings)soundPlayer).TimerFrequency = this.timerFrequency;
            }
            if (this.soundPlayer is EventSettings) {
                ((EventSettings)soundPlayer).EnableNoteEvents = this.noteEventsEnabled;
            }

            Performance performance = soundPlayer.createPerformance(trackCount, song.Tempo, song.Resolution);
            performance.TimerFrequency = this.timerFrequency;
            
            TimeSignature lastTimeSignature = null;
            int time = 0;

            for (int measureId = 0; measureId < measureCount; measureId++) {
                int songMeasureNumber = sequence[measureId];
                SongMeasure songMeasure = song.getPerformanceMeasure(songMeasureNumber);

                TimeSignature timeSignature = songMeasure.getTimeSignature();

                // A time signature event is added only at the first measure and wherever the
                // signature changes from the one before.
                if (lastTimeSignature == null || !timeSignature.Equals(lastTimeSignature)) {
                    performance.setTimeSignature(time, timeSignature);
                    lastTimeSignature = timeSignature;
                }

                performance.addTimerEvents(songMeasure, time);

                // time adds up measure lengths so each measure starts where the last one ended;
                // with two measures of length 960 the starts are 0 and 960.
                time += songMeasure.getLength();
            }
            
            // Track numbers given to song.getTrack start at 1, while virtual track numbers start
            // at 0.
            for (int trackId = 1; trackId <= trackCount; trackId++) {
                SongTrack track = song.getTrack(trackId);

                performance.initializeTrack(track);

                int virtualTrackCount = track.VirtualTrackCount;
                for (int virtualTrackId = 0; virtualTrackId < virtualTrackCount; virtualTrackId++) {

                    EventStream stream = new EventStream(track, virtualTrackId);
                    // Reset for each virtual track so its events line up with the timer events
                    // laid down in the first loop.
                    time = 0;
                    for (int measureId = 0; measureId < measureCount; measureId++) {
                        int songMeasureNumber = sequence[measureId];
                        SongMeasure songMeasure = song.getPerformanceMeasure(songMeasureNumber);
                        SongMeasureTrack songMeasureTrack = songMeasure.getTrack(track);
                        SongVirtualTrack songMeasureVirtualTrack = songMeasureTrack.getVirtualTrack(virtualTrackId);

                        List<SongEvent> events = songMeasureVirtualTrack.Events;

                        stream.addEvents(events, time);
                        time += songMeasure.getLength();
                    }
                    // Each stream is closed before it is added to the performance.
                    stream.close();
                    performance.addMusicalEvents(stream);
                }
            }

            soundPlayer.Performance = performance;
            return performance;
        }

        public void start()
        {
            soundPlayer.start();
        }

        public void stop()
        {
            ((RealtimeSoundPlayer)soundPlayer).stop();
        }

        public void waitForCompletion()
        {
            ((RealtimeSoundPlayer)soundPlayer).waitForCompletion();
        }

        public void close()
        {
            soundPlayer.close();
        }

        public Performance createPerformance(int tracks, Tempo tempo, int resolution)
        {
            return null;
        }

        public Performance Performance { set { soundPlayer.Performance = value; } }


    }

   

   


}
