/*
 * Holds where a music cursor sits: a 1-based measure and beat number, a screen point, a control, a
 * width, and the object it points at. setSong stores that object and uses its type to decide
 * whether it is a beat or a measure-track pair. IsBeat and IsMTP read that flag back, and ToString
 * reports it only once an object is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace GuitarTrainer.GUI
{
    using GPBeat = GuitarTrainer.GuitarProComponents.GPBeat;
    using GPMeasureTrackPair = GuitarTrainer.GuitarProComponents.GPMeasureTrackPair;

    class MusicCursorPosition
    {
        private int measureNum;
        private int beatNum;
        private Point p;
        private Control control;
        private object song;
        private bool isBeat;
        private int width;
        /// <summary>
        /// Starts at measure 1, beat 1, point (0,0), width 10 and no object, so ToString leaves off
        /// the beat/bar suffix.
        /// </summary>
        public MusicCursorPosition()
        {
            this.beatNum = 1;
            this.measureNum = 1;
            this.p = new Point();
            song = null;
            this.width = 10;
        }

        public override String ToString()
        {
            String str = "Music Cursor Position ";
            str += "Measure: " + measureNum;
            str += ", Beat: " + beatNum;
            str += ", point: " + p;
            if (song != null)
			{
				if (isBeat) {
					str += ", isBeat";
				}
				else {
					str += ", isBar";
				}
			}
            return str;
        }

        public int MeasureNum 
        {
            set 
            {
                // Values below 1 are ignored, so setting 0 keeps the previous measure.
                if (value >= 1)
                {
                    measureNum = value;
                }
            }
            get 
            {
                return measureNum;
            }
        }
		
		public int BeatNum
		{
			set
			{
				if (value >= 1)
				{
					beatNum = value;
				}
			}
			get
			{
				return beatNum;
			}
		}
		
		public Point Point
		{
			set
			{
				p = value;
			}
			get
			{
				return p;
			}
		}
		
		public Object Song
		{
			get
			{
				return song;
			}
		}

		/// <summary>
		/// Only returns when it succeeds: a null, or a type that matches neither check, shows a
		/// message box and ends the process.
		/// </summary>
		public Boolean setSong(Object o)
		{
			bool b = false;
			if (o != null)
			{
				Type t = o.GetType();
				// Asks whether a new GPBeat is an instance of o's type, which holds when o's type
				// is GPBeat or a base type of it.
				if (t.IsInstanceOfType(new GPBeat())) {
				    isBeat = true;
                }
                else if (t.IsInstanceOfType(new GPMeasureTrackPair())) {
                    isBeat = false;
                }
                else
                {
                    MessageBox.Show("Object m ust be either a GPBeat or Bar");
                    Environment.Exit(0);
                }
                song = o;
                b = true;
			}
			else
			{
				MessageBox.Show("Object must not be null");
				Environment.Exit(0);
			}
			return b;
		}
		
		public Control Control
		{
			set
			{
				control = value;
			}
			get
			{
				return control;
			}
		}
		
		public Boolean IsBeat
		{
			set
			{
				// A value set here can disagree with the type of the object held in Song.
				isBeat = value;
			}
			get
			{
				return isBeat;
			}
		}
		
        public Boolean IsMTP 
		{
			get
			{
				return !isBeat;
			}
		}
		
		public int Width 
		{
			set 
			{
				width = value;
			}

			get 
			{
				return width;
			}
		}
    }
}
