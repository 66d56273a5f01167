/*
 * Creates performances from track count, tempo and resolution, takes a performance to play, and
 * starts and closes playback.
 */
using GuitarTrainer.Interfaces;

namespace GuitarTrainer.Sound
{
    interface ISoundPlayer
    {
        Performance createPerformance(int tracks, Tempo tempo, int resolution);

        void start();

        void close();

        Performance Performance { set; }
    }
}
