/*
 * Holds the effects on one note. Effects that carry data are references that stay null when
 * absent, and on/off effects are bools. The stream reader sets only the fields whose flags it
 * finds, and toString reports only the effects that are set.
 */
namespace GuitarTrainer.GuitarProComponents
{
    class GPEffectsOnNote
    {
        public GPBend bend;
        public GPGraceNote graceNote;
        public bool hammerOnPullOff;
        public GPHarmonic harmonic;
        public bool leftHandVibrato;
        public bool letRing;
        public bool palmMute;
        public GPSlide slide;
        public bool staccato;
        public GPDuration tremoloPicking;
        public GPTrill trill;
        public bool wideVibrato;

        /// <summary>
        /// wideVibrato is not set here and keeps the bool default of false.
        /// </summary>
        public GPEffectsOnNote()
        {
            bend = null;
            graceNote = null;
            tremoloPicking = null;
            slide = null;
            harmonic = null;
            hammerOnPullOff = false;
            leftHandVibrato = false;
            letRing = false;
            palmMute = false;
            staccato = false;
            trill = null;
        }

        /// <summary>
        /// Every part except the grace note starts with a newline, so the text begins with a
        /// newline when there is no grace note; with no effects the result is an empty string.
        /// </summary>
        public string toString()
        {
            string s;

            s = "";
            if (graceNote != null)
            {
                s += "Grace Note: " + graceNote.toString();
            }
            if (letRing == true)
            {
                s += "\nLet Ring: " + letRing;
            }
            if (hammerOnPullOff == true)
            {
                s += "\nHammer-on or pull-off: " + hammerOnPullOff;
            }
            if (bend != null)
            {
                s += "\nBend: " + bend.toString();
            }
            if (leftHandVibrato == true)
            {
                s += "\nLeft hand vibratto: " + leftHandVibrato;
            }
            if (trill != null)
            {
                s += "\nTrill: " + trill.toString();
            }
            if (harmonic != null)
            {
                s += "\nHarmonic: " + harmonic.toString();
            }
            if (slide != null)
            {
                s += "\nSlide: " + slide.toString();
            }
            if (tremoloPicking != null)
            {
                s += "\nTremolo picking: " + tremoloPicking.ToString();
            }
            if (palmMute == true)
            {
                s += "\nPalm mute: " + palmMute;
            }
            if (staccato == true)
            {
                s += "\nStaccato: " + staccato;
            }
            return s;
        }
    }
}
