/*
 * Holds the header data of one measure: time signature, repeat start, repetition count, alternate
 * endings, marker, double bar and key. The copy constructor takes only the time signature and key
 * from the given measure and resets the rest, so a new measure can inherit them from the one
 * before it. equals compares the flags and counts, and toString prints only the parts that are
 * set.
 */
using System;

namespace GuitarTrainer.GuitarProComponents
{
    class GPMeasure
    {
        public bool hasDoubleBar;
        public GPMarker marker;
        private int numerator;
        private int denominator;
        private int measureNumber;
        private int numberOfAlternateEndings;
        private int numberOfRepetitions;
        public bool repeatStart;

        /// <summary>
        /// Read only to get its C value as the default tonality.
        /// </summary>
        private GPKey tone = new GPKey();
		private GPKey tonality;

        public GPMeasure()
        {
            denominator = 0;
            hasDoubleBar = false;
            marker = null;
            numberOfAlternateEndings = 0;
            numberOfRepetitions = 0;
            numerator = 0;
            repeatStart = false;
            tonality = tone.C;
        }

        /// <summary>
        /// measureNumber is not copied and keeps its default of 0; a null original gives 0/0 in C.
        /// </summary>
        public GPMeasure(GPMeasure original)
        {
            hasDoubleBar = false;
            marker = null;
            numberOfAlternateEndings = 0;
            numberOfRepetitions = 0;
            repeatStart = false;
            if (original != null)
            {
                denominator = original.denominator;
                numerator = original.numerator;
                tonality = original.Tonality;
            }
            else
            {
                denominator = 0;
                numerator = 0;
                tonality = tone.C;
            }
        }

        /// <summary>
        /// Same state as the public hasDoubleBar field, which callers can also write directly.
        /// </summary>
        public bool doubleBar 
        {
            set
            {
                hasDoubleBar = value;
            }
            get 
            {
                return hasDoubleBar;
            }
        }

        public GPMarker Marker 
        {
            set 
            {
                marker = value;
            }
            get 
            {
                return marker;
            }
        }

        public bool RepeatStart 
        {
            set 
            {
                repeatStart = value;
            }
            get 
            {
                return repeatStart;
            }
        }
        public int Numerator
        {
            get
            {
                return numerator;
            }
            set
            {
                numerator = value;
            }
        }
        public int Denominator
        {
            get
            {
                return denominator;
            }
            set
            {
                denominator = value;
            }
        }
        public int MeasureNumber
        {
            get 
            {
                return measureNumber;
            }
            set
            {
                measureNumber = value;
            }
        }

        public int NumberOfAlternateEndings
        {
            get
            {
                return numberOfAlternateEndings;
            }
            set
            {
                numberOfAlternateEndings = value;
            }
        }
        public int NumberOfRepetitions
        {
            get
            {
                return numberOfRepetitions;
            }
            set
            {
                numberOfRepetitions = value;
            }
        }

        /// <summary>
        /// Only flags and numbers are compared; marker and tonality are not, so two measures
        /// differing only in key count as equal. o is accepted when this measure is an instance of
        /// o's runtime type. As a separate lower-case method it is not what Equals-based
        /// collections call.
        /// </summary>
        public bool equals(Object o)
        {
            bool b = false;

            if (o != null && o.GetType().IsInstanceOfType(this))
            {
                GPMeasure m = (GPMeasure)o;
                b = (hasDoubleBar == m.hasDoubleBar);
                b = b && (repeatStart == m.repeatStart);
                b = b && (denominator == m.denominator);
                b = b && (numerator == m.numerator);
                b = b && (measureNumber == m.measureNumber);
                b = b && (numberOfAlternateEndings == m.numberOfAlternateEndings);
                b = b && (numberOfRepetitions == m.numberOfRepetitions);
            }
            return b;
        }

        /// <summary>
        /// A 4/4 measure with repeat start and 2 repetitions gives "Time signature: 4/4, Repeat
        /// start, Repeat end (2X), Tonality: " plus the key text. The double bar part prints the
        /// bool, giving "Double bar True".
        /// </summary>
        public String toString()
        {
            String str;
            str = "Time signature: " + numerator + "/" + denominator;
            if (repeatStart)
            {
                str += ", Repeat start";
            }
            if (numberOfRepetitions > 0)
            {
                str += ", Repeat end (" + numberOfRepetitions + "X)";
            }
            if (numberOfAlternateEndings > 0)
            {
                str += ", Alternate ending: " + numberOfAlternateEndings;
            }
            if (marker != null)
            {
                str += ", Marker: " + marker;
            }
            str += ", Tonality: " + tonality.toString();
            if (hasDoubleBar)
            {
                str += ", Double bar " + hasDoubleBar;
            }
            return str;
        }

        public GPKey Tonality 
		{
			set 
			{
				tonality = value;
			}
			get 
			{
				return tonality;
			}
		}
    }
}
