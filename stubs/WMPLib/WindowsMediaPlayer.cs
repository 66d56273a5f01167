// A stand-in for WMPLib, the COM interop of Windows Media Player, a Windows program that this
// machine lacks. It plays no sound: it keeps the file it is given and whether it plays, and writes
// one line to standard output on play and on stop naming the file.
using System;

namespace WMPLib
{
    public class WindowsMediaPlayer
    {
        private WMPControls wmpControls;

        public WindowsMediaPlayer()
        {
            wmpControls = new WMPControls(this);
        }

        public string URL { get; set; }

        public bool Playing { get; internal set; }

        public WMPControls controls
        {
            get { return wmpControls; }
        }
    }

    public class WMPControls
    {
        private WindowsMediaPlayer player;

        internal WMPControls(WindowsMediaPlayer player)
        {
            this.player = player;
        }

        public void play()
        {
            player.Playing = true;
            Console.WriteLine("WMPLib stand-in: playing " + player.URL);
        }

        public void stop()
        {
            player.Playing = false;
            Console.WriteLine("WMPLib stand-in: stopped " + player.URL);
        }
    }
}
