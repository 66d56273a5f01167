namespace GuitarTrainer.GuitarProComponents
{
    class GPDuration
    {
        private int index;

        public static readonly GPDuration WHOLE = new GPDuration(0);
        public static readonly GPDuration HALF = new GPDuration(1);
        public static readonly GPDuration QUARTER = new GPDuration(2);
        public static readonly GPDuration EIGHTH = new GPDuration(3);
        public static readonly GPDuration SIXTEENTH = new GPDuration(4);
        public static readonly GPDuration THIRTY_SECOND = new GPDuration(5);
        public static readonly GPDuration SIXTY_FOURTH = new GPDuration(6);
        public static readonly GPDuration HUNDRED_TWENTY_EIGHTH = new GPDuration(7);

        private static GPDuration[] durations =
            { WHOLE, HALF, QUARTER, EIGHTH, SIXTEENTH, THIRTY_SECOND, SIXTY_FOURTH, HUNDRED_TWENTY_EIGHTH };

        private GPDuration(int index)
        {
            this.index = index;
        }

        /// <summary>
        /// The duration of the file's byte: -2 is a whole note, -1 a half ... 5 a 128th.
        /// </summary>
        public static GPDuration valueOf(int value)
        {
            return durations[value + 2];
        }

        /// <summary>
        /// 0 for a whole note, 1 for a half ... 7 for a 128th.
        /// </summary>
        public int getIndex()
        {
            return index;
        }

        /// <summary>
        /// Less than 0 when this duration is shorter than the other.
        /// </summary>
        public int compareTo(GPDuration other)
        {
            return other.index - index;
        }

        public bool equals(GPDuration other)
        {
            return other != null && index == other.index;
        }
    }
}
