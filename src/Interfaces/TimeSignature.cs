/*
 * Numerator/denominator pair fixed at construction. Equality compares both parts, and the hash
 * comes from the n/d string, so equal signatures hash alike.
 */
using System;

namespace GuitarTrainer.Interfaces
{
	class TimeSignature
	{
        private int numerator;
        private int denominator;

        public TimeSignature(int numerator, int denominator)
        {
            this.numerator = numerator;
            this.denominator = denominator;
        }

        public int Denominator
        {
            get { return denominator; }
        }

        public int Numerator
        {
            get { return numerator; }
        }

        public override String ToString()
        {
            // For example, 3 over 4 is written as 3/4.
            return numerator + "/" + denominator;
        }

        public override bool Equals(object obj)
        {
            // Any other type, including null, gives false.
            if (obj is TimeSignature)
            {
                TimeSignature o = (TimeSignature)obj;
                return numerator == o.numerator && denominator == o.denominator;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The slash keeps different pairs apart in the string, so 1/12 and 11/2 hash different
            // texts.
            return ToString().GetHashCode();
        }
	}
}
