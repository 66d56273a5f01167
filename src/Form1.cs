/*
 * Main window: it builds a File/Help menu and a Play/Stop tool strip, loads skin images from a
 * skins folder beside the executable, and on Open reads a .gp4 file into a SongInternalFrame
 * paired with an MP3 played through Windows Media Player. Play starts the MP3 and a
 * BackgroundWorker that times each measure and reports its number, and the progress handler on the
 * UI thread moves the music cursor on every track and scrolls the frame to it. Stop halts the MP3
 * and asks the worker to cancel. The static currStatus blocks a second Play and makes Stop do
 * nothing when nothing is playing.
 */
using System;
using System.Windows.Forms;
using GuitarTrainer.GP4File;
using System.IO;
using WMPLib;
using GuitarTrainer.GUI;
using System.Collections.Generic;
using System.Linq;
using GuitarTrainer.Interfaces;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using GuitarTrainer.Sound;
namespace GuitarTrainer
{

    public partial class Form1 : Form
    {
        /// <summary>
        /// Shared image tables filled by loadSkin; entry i holds the skin file numbered i+1, so
        /// notes[0] comes from n1.png.
        /// </summary>
        public static Image[] buttons = new Image[2];
        public static Image[] disabledButtons = new Image[2];
        public static Image[] clefs = new Image[2];
        public static Image[] silences = new Image[7];

        public static Image[] notes = new Image[8];
        public static Image[] dynamics = new Image[8];
        public static Image[] eons = new Image[7];


        /// <summary>
        /// Playback states held in currStatus and passed to the song frame through setStatus.
        /// </summary>
        public const short NOTHING_PLAYABLE = 0;
        public const short NOT_PLAYING = 1;
        public const short PLAYING = 2;
        

        private static short currStatus = NOT_PLAYING;

        bool confirmLoad = false;
        static short currSkinIndex = 0;
        string gtPropertiesAbsolutePath;

        //File Type Access to pull different file types
        int currentFileType;
        string filePath;
        string launchPath;
        List<string> supportedExtensions;

        string skinDir;

        string skinPath;
        BinaryReader br;

        GP4InputStream inStr;


        private MainMenu menu;
        private ToolStrip ts;
        private OpenFileDialog gp4Diag;
        private OpenFileDialog mp3Diag;
        public bool evaluate = false;

        SongInternalFrame sif;
        Song song;
        SongPanel sp;
        Tempo tempo;
        
        Thread cursor;
        DateTime start;

        /// <summary>
        /// Length of a whole note at the song tempo, set by playButton_Click and read by the worker
        /// thread as the time one measure lasts.
        /// </summary>
        int wholeNoteInMilliSeconds;
        Boolean readyToMove;
        WindowsMediaPlayer wplayer;

        public Form1()
        {
            inStr = new GP4InputStream(br);
            this.AutoScroll = true;

            createMainMenu();
            this.Menu = menu;

            createToolStrip();
            this.Controls.Add(ts);


            gp4Diag = new OpenFileDialog(); 
            gp4Diag.Filter = "GuitarPro4 Files (*.gp4)|*.gp4";
            gp4Diag.Title = "Select a GuitarPro 4 files";

            mp3Diag = new OpenFileDialog();
            mp3Diag.Filter = "MP3 Files (*.mp3)|*.mp3";
            mp3Diag.Title = "Select an MP3 file to play with your GP4 file";

            // Must run before the worker settings below, because it is what creates
            // backgroundWorker1.
            InitializeComponent();
            this.Text = "Sweet Home Alabama";
            // Trailing slashes are trimmed and one "/" is added, so "C:\App\" becomes "C:\App/"
            // and skin paths built from it never get a doubled separator.
            launchPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + "/";
            // If skins/default is missing, loadSkin shows a message and ends the process, so the
            // window never opens.
            loadSkin("default");

           
           
            // ReportProgress and CancelAsync throw unless these flags are set before the worker
            // starts.
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;

            Application.DoEvents();
            
            
        }

        private void createToolStrip()
        {
            ts = new ToolStrip();
            ts.Dock = DockStyle.Top;

            ToolStripButton playButton = new ToolStripButton();
            playButton.Text = "Play";
            playButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            playButton.Visible = true;

            ToolStripButton stopButton = new ToolStripButton();
            stopButton.Text = "Stop";
            stopButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            stopButton.Visible = true;

            ts.Items.Add(playButton);
            ts.Items.Add(stopButton);

            playButton.Click += new EventHandler(this.playButton_Click);
            stopButton.Click += new EventHandler(this.stopButton_Click);


        }

        private void createMainMenu()
        {
            menu = new MainMenu();

            MenuItem fileMenu = new MenuItem("File");
            menu.MenuItems.Add(fileMenu);

            MenuItem helpMenu = new MenuItem("Help");
            menu.MenuItems.Add(helpMenu);

            MenuItem open = new MenuItem("Open");
            fileMenu.MenuItems.Add(open);

            MenuItem exit = new MenuItem("Exit");
            fileMenu.MenuItems.Add(exit);

            MenuItem about = new MenuItem("About");
            helpMenu.MenuItems.Add(about);

            exit.Click += new EventHandler(this.exitSubMenu_Click);
            open.Click += new EventHandler(this.openSubMenu_Click);
            about.Click += new EventHandler(this.aboutSubMenu_Click);
        }

        private void loadImages()
        {
            for (int i = 0; i < clefs.Length; i++)
            {
                clefs[i] = Image.FromFile(@"D:\Downloads\My Dropbox\School\CS A470 - Capstone Project\GuitarTrainer\GuitarTrainer\bin\Debug\Images\c"+(i+1)+".png");
            }

            for (int i = 0; i < notes.Length - 1; i++)
            {
                notes[i] = Image.FromFile(@"D:\Downloads\My Dropbox\School\CS A470 - Capstone Project\GuitarTrainer\GuitarTrainer\bin\Debug\Images\n" + (i + 1) + ".png");
            }

            for (int i = 0; i < silences.Length; i++)
            {
                silences[i] = Image.FromFile(@"D:\Downloads\My Dropbox\School\CS A470 - Capstone Project\GuitarTrainer\GuitarTrainer\bin\Debug\Images\s" + (i + 1) + ".png");
            }

            for (int i = 0; i < dynamics.Length; i++)
            {
                dynamics[i] = Image.FromFile(@"D:\Downloads\My Dropbox\School\CS A470 - Capstone Project\GuitarTrainer\GuitarTrainer\bin\Debug\Images\unknown.png");
            }

            for (int i = 0; i < eons.Length; i++)
            {
                eons[i] = Image.FromFile(@"D:\Downloads\My Dropbox\School\CS A470 - Capstone Project\GuitarTrainer\GuitarTrainer\bin\Debug\Images\unknown.png");
            }

            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i] = Image.FromFile(@"D:\Downloads\My Dropbox\School\CS A470 - Capstone Project\GuitarTrainer\GuitarTrainer\bin\Debug\Images\unknown.png");
            }

            for (int i = 0; i < disabledButtons.Length; i++)
            {
                disabledButtons[i] = Image.FromFile(@"D:\Downloads\My Dropbox\School\CS A470 - Capstone Project\GuitarTrainer\GuitarTrainer\bin\Debug\Images\unknown.png");
            }
        }

        // This function reads the sng file with the read class and then
        // creates a new Song Frame with the read in information.
        // then it displays that song frame in the window.
        private void readAndShow(string fileName, BinaryReader br)
        {
            // Replaces any frame already shown; the old one is disposed before the new frame reads
            // the stream, and a failed read ends the whole program.
            GP4InputStream inputStream = new GP4InputStream(br);

            if (sif != null)
                sif.Dispose();
            sif = new SongInternalFrame(fileName, this, new DisplayOptions());
            bool success = sif.readAndDisplay(inputStream);

            Size = new Size(1024, 786);

            if(success)
            {
                this.Controls.Add(sif);
                sif.Visible = true;
            }
            else
            {
                MessageBox.Show("Error reading file in");
                System.Environment.Exit(0);
            }
            try
            {
                // Closing the stream also closes the reader passed in from openSubMenu_Click.
                inputStream.close();
            }
            catch(IOException ioException)
            {
                MessageBox.Show("error closing file");
                System.Environment.Exit(0);
            }
            currStatus = NOT_PLAYING;

        }

        // This function is designed to set the newly created song frame
        // when read in correctly to visible so that the user can view
        // the song that was just read in and displayed.
        private void internalFrameAdd(Panel p)
        {
            p.Visible = true;
        }
        // this function load in the skin that the user has selected.
        // it checks to ensure that the skin specified does in fact exist
        // before viewing it.
        public bool loadSkin(string nameOfSkin)
        {
            bool loaded = false;
            skinDir = launchPath + "skins/";
            skinPath = skinDir + nameOfSkin + "/";

            loaded = Directory.Exists(skinPath);
            if(loaded)
            {
                // Each call loads numbered files from 1 up to the given count, for example n1.png
                // through n8.png into notes[0] through notes[7].
                loadImages(skinPath, "n", 1, 8, notes);

                loadImages(skinPath, "c", 1, 2, clefs);

                loadImages(skinPath, "s", 1, 7, silences);

                loadImages(skinPath, "d", 1, 8, dynamics);

                loadImages(skinPath, "en", 1, eons.Length, eons);

                loadImages(skinPath, "b", 1, 2, buttons);
            }
            else
            {
                MessageBox.Show("Error loading images, path not found");
                System.Environment.Exit(0); // leave the program
            }
            return loaded;
        }

        // this is called by the loadSkin method and it loops through
        // all the images and load and associates them with its associated
        // index in the array if the file exists
        private bool loadImages(string basePath, string baseName, int from, int to, Image[] img)
        {
            bool loaded = true; // based on the EAFP(easiser to ask forgiveness than permission) principle
            // The upper bound is inclusive and file i goes to img[i-1], so img needs at least "to"
            // slots. The loop stops at the first null image, and Image.FromFile throws on a file
            // that is missing, so that exception reaches loadSkin's caller.
            for (int i = from; i <= to && loaded != false; i++)
            {
                String imgSrc = basePath + baseName + (i) + ".png";
                Image picture = Image.FromFile(imgSrc);
               

                loaded = picture != null;
                if(loaded)
                {
                    img[i-1] = picture;
                }
            
            }
            return loaded;
        }

        // takes in a measure number and 
        // moves the cursor to the head of it
        // and takes away the cursor in the previous
        // measure
        private void moveCursor(int measureNum)
        {
            bool multiTrackView = sp.MultiTrackView;
            for (int i = 0; i < sp.NumberOfTracks; i++)
            {
                // In multi-track view only the first track panel shows the cursor; otherwise every
                // track shows it.
                bool show = (!multiTrackView) || (multiTrackView && i == 0);

                sp.getTrackPanel(i).setMusicCursor(measureNum, measureNum - 1, show);
            }

            this.Refresh();
            
        }

    /// <summary>
    /// Reads the song, panel and tempo from the current frame, then loops with no exit, moving the
    /// cursor on by one measure and resetting start whenever the millisecond part of the elapsed
    /// time passes the tempo's BPM value.
    /// </summary>
    private void moveCursor()
    {
        //get the data for calculating duration, and puting a cursor on the next measure
        song = sif.Song;
        sp = sif.SongPanel;
        tempo = song.Tempo; 

        int trackCount = sp.NumberOfTracks; 
        int measureCount = 1;

        while (true)
        {
            TimeSpan diff = DateTime.Now.Subtract(start);

            if (diff.Milliseconds > tempo.BPM)
            {
                bool multiTrackView = sp.MultiTrackView;
                for (int i = 0; i < trackCount; i++)
                {
                    bool show = (!multiTrackView) || (multiTrackView && i == 0);
                    sp.getTrackPanel(i).setMusicCursor(measureCount, measureCount - 1, show);
                }
                measureCount++;
                start = DateTime.Now;
            }
        }
     }
        //Menu Sub 
        private void exitSubMenu_Click(object who, EventArgs e)
        {
            System.Environment.Exit(0);
        }

        private void aboutSubMenu_Click(object who, EventArgs e)
        {
            MessageBox.Show("Guitar Trainer\n\nReads Guitar Pro files of the versions:\n" + GP4InputStream.supportedVersion(), "About");
        }

        private void openSubMenu_Click(object who, EventArgs e)
        {
            // The GP4 file is opened first, then the MP3 dialog is shown; cancelling the MP3
            // dialog closes the reader, so no file stays open.
            if (gp4Diag.ShowDialog() == DialogResult.Cancel)
                return;
            try
            {
                br = new BinaryReader(File.Open(gp4Diag.FileName, FileMode.Open, FileAccess.Read));
            }
            catch (Exception)
            {
                throw;
            }

            if (mp3Diag.ShowDialog() == DialogResult.Cancel)
            {
                br.Close();
                return;
            }
            // Any playback still running is stopped before the player and frame are replaced.
            stopButton_Click(who, e);
            try
            {
                WindowsMediaPlayer player = new WindowsMediaPlayer();

                player.URL = mp3Diag.FileName;
                wplayer = player;

                // Windows Media Player begins playing as soon as URL is set, so it is stopped here
                // and only started again by Play.
                wplayer.controls.stop();
                
            }
            catch (Exception)
            {
                throw;
            }
            readAndShow(gp4Diag.FileName, br);
            // Only the text after the last backslash is kept, so "C:\tabs\song.gp4" gives the
            // title "song.gp4".
            Text = gp4Diag.FileName.Split('\\').Last();


        }

        private void playButton_Click(object who, EventArgs e)
        {
                        
            if (currStatus == PLAYING)
                return;
            if(sif != null)
            {
                currStatus = PLAYING;
                sif.setStatus(PLAYING);

                // Reset the position to 1
                sif.setDisplayLocation(new Rectangle(0, 0, 1, 1));


                song = sif.Song;
                sp = sif.SongPanel;
                tempo = song.Tempo; 


                 // A quarter note lasts 60000/BPM ms and a whole note four of those; at 120 BPM
                 // this gives 240000/120 = 2000 ms per measure.
                 wholeNoteInMilliSeconds = 240000/(int)(tempo.BPM);
                
                // wplayer is set only by openSubMenu_Click, which also creates sif, so a non-null
                // sif means a player exists.
                wplayer.controls.play();
                

                for (int i = 0; i < sp.NumberOfTracks; i++)
                {
                    // The cursor is placed on measure 1 before the worker starts, which is why the
                    // worker counts from measure 2.
                    sp.getTrackPanel(i).setMusicCursor(1, 0, false);
                }

                backgroundWorker1.RunWorkerAsync();

                
                
            }

        }

        private void stopButton_Click(object who, EventArgs e)
        {
            
            if (currStatus == NOT_PLAYING || sif == null)
                return;
            currStatus = NOT_PLAYING;
            sif.setStatus(NOT_PLAYING);
            wplayer.controls.stop();

            // This only asks the worker to stop; DoWork sees CancellationPending on its next pass
            // and ends.
            backgroundWorker1.CancelAsync();

        }

        /// <summary>
        /// Runs on the UI thread; ProgressPercentage carries the measure number, not a percentage,
        /// and the cursor moves to it from the measure before it.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            bool multiTrackView = sp.MultiTrackView;
            Rectangle r = new Rectangle();
            for (int i = 0; i < sp.NumberOfTracks; i++)
            {
                bool show = (!multiTrackView) || (multiTrackView && i == 0);
                r = sp.getTrackPanel(i).setMusicCursor(e.ProgressPercentage, e.ProgressPercentage - 1, show);
            }

            // r holds the rectangle returned by the last track panel, and the frame scrolls to it.
            sif.setDisplayLocation(r);
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            start = DateTime.Now;

            // Measure 1 already holds the cursor from playButton_Click.
            int measureCount = 2;

            while (true)
            {
                // This check is the only way out of the loop, so the worker runs until Stop is
                // pressed.
                if (backgroundWorker1.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                TimeSpan diff = DateTime.Now.Subtract(start);

                // Each time a whole-note span has passed, one measure is reported; for example at
                // 2000 ms measure 2 is reported about 2 s after start and measure 3 about 4 s
                // after start. Past the last measure the loop keeps running but reports nothing
                // more.
                if (diff.TotalMilliseconds > wholeNoteInMilliSeconds)
                {
                    if (measureCount <= sp.NumberOfMeasures)
                    {
                        backgroundWorker1.ReportProgress(measureCount);
                        measureCount++;
                        start = DateTime.Now;
                    }
                }
            }

        }



    }
}
