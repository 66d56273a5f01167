/*
 * The settings of a playable track: its two devices, MIDI program, bend sensitivity, volume, pan,
 * and chorus, reverb, tremolo and phaser levels.
 */
namespace GuitarTrainer.Interfaces
{
    interface SongTrack
    {
        int VirtualTrackCount { get; }

        SongDevice PrimaryDevice { get; set; }
        SongDevice SecondaryDevice { get; set; }

        int BendSensitivity { get; set; }
        int Program { get; set; }
        int Volume { get; set; }
        int Pan { get; set; }
        int Chorus { get; set; }
        int Reverb { get; set; }
        int Tremolo { get; set; }
        int Phaser { get; set; }
    }
}
