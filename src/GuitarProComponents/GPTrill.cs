/*
 * Holds a trill's fret and period, starting at fret 0 with a quarter-note period, and can show
 * both as one line of text.
 */
using System;

namespace GuitarTrainer.GuitarProComponents
{
    class GPTrill
    {

        int fret;

        GPDuration periodInstance;

        GPDuration period;

        public GPTrill()
        {
            this.fret = 0;
            this.period = GPDuration.QUARTER;
        }

        /// <summary>
        /// For fret 3 this gives "Fret: 3, Period: " followed by the period's text and a newline.
        /// </summary>
        public String toString()
        {
            String result = "Fret: " + fret;
            result += ", " + "Period: " + period + "\n";
            return result;

        }

        public int Fret
        {
            get { return this.fret; }
            set { this.fret = value; }
        }

        public GPDuration Period
        {
            get { return this.period; }
            set { this.period = value; }

        }

    }

    
 }
