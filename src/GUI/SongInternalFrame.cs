using System;
using System.Drawing;
using System.Windows.Forms;
using GuitarTrainer.GP4File;
using GuitarTrainer.Interfaces;

namespace GuitarTrainer.GUI
{
    /// <summary>
    /// The window of an opened song: its tablature, scrolled to what is being played.
    /// </summary>
    class SongInternalFrame : Panel, IPlayable
    {
        private SongPanel songPanel;
        private Song song;
        /// <summary>
        /// Stays NOTHING_PLAYABLE until a song is read successfully.
        /// </summary>
        private short status;

        public SongInternalFrame(string fileName, Form1 form1, DisplayOptions displayOptions)
        {
            Name = fileName;
            AutoScroll = true;
            Dock = DockStyle.Fill;
            songPanel = new SongPanel(form1);
            songPanel.DisplayOptions = displayOptions;
            Controls.Add(songPanel);
            status = Form1.NOTHING_PLAYABLE;
        }

        // in front, so that it fills what the tool bar leaves
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            BringToFront();
        }

        public bool readAndDisplay(GP4InputStream inStr)
        {
            bool success = songPanel.readPieceFromFile(inStr);
            if (success)
            {
                song = GPAdaptor2.makeSong(songPanel.Piece);
                songPanel.drawPiece();
                // each track as large as its staff (which stands 1 pixel down), and the song as wide as
                // its widest track and as high as all, so that every measure can be scrolled to
                int height = 0;
                for (TrackPanel tp = songPanel.getFirstTrackPanel(); tp != null; tp = songPanel.getNextTrackPanel())
                {
                    tp.Size = new Size(Math.Max(tp.Width, tp.MinimumSize.Width), Math.Max(tp.Height, tp.MinimumSize.Height + 1));
                    songPanel.Width = Math.Max(songPanel.Width, tp.Width + tp.Margin.Horizontal);
                    height += tp.Height + tp.Margin.Vertical;
                }
                // The panel only grows here; an earlier larger height is kept.
                songPanel.Height = Math.Max(songPanel.Height, height);
                status = Form1.NOT_PLAYING;
            }
            return success;
        }

        /// <summary>
        /// Scrolls so that the rectangle shows.
        /// </summary>
        public void setDisplayLocation(Rectangle r)
        {
            // AutoScrollPosition reads back negated but is set with positive offsets, hence the
            // sign flip.
            Point scroll = new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y);
            // An axis scrolls only when the rectangle is not fully in view, and then aligns the
            // rectangle's edge. With a 500-pixel view at 0, a rectangle spanning 450..550 moves
            // the scroll to 450.
            if (r.Left < scroll.X || r.Right > scroll.X + ClientSize.Width)
            {
                scroll.X = r.Left;
            }
            if (r.Top < scroll.Y || r.Bottom > scroll.Y + ClientSize.Height)
            {
                scroll.Y = r.Top;
            }
            AutoScrollPosition = scroll;
        }

        public short getStatus()
        {
            return status;
        }

        public void setStatus(short stat)
        {
            status = stat;
        }

        public Song Song
        {
            get { return song; }
        }

        public SongPanel SongPanel
        {
            get { return songPanel; }
        }
    }
}
