/*
 * Holds the beats of one track within one measure. The list starts empty and is handed out by
 * reference, so callers fill it directly. equals compares the beat lists with SequenceEqual, which
 * needs the same count, with items equal by their default equality in the same order. toString
 * numbers the beats from 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GuitarTrainer.GuitarProComponents
{
    class GPMeasureTrackPair
    {
        private List<GPBeat> beats;

        public GPMeasureTrackPair()
        {
            beats = new List<GPBeat>();
        }

        public List<GPBeat> Beats 
        {
            get
            {
                return beats;
            }
        }

        public Boolean equals(Object o)
        {
            GPMeasureTrackPair mp;
            Boolean b = false;
		    if (o != null && o.GetType().IsInstanceOfType(this))
		    {
		    	mp = ((GPMeasureTrackPair)o);
                b = beats.SequenceEqual(mp.beats);
		    }
            return b;
        }

        public String toString()
        {
            String str = "Measure/Track Pair - BEGIN\n";
		    if (beats != null)
		    {
		    	for (int i = 0; i < beats.Count; i++)
		    	{
		    		str += "\tBeat #" + i + "\n";

		    		str += beats.ElementAt(i).toString() + "\n";
		    	}
            }
		    str += "\tMeasure/Track Pair - END\n";
            return str;
        }
    }
}
