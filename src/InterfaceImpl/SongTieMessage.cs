namespace GuitarTrainer.InterfaceImpl
{
    /// <summary>
    /// A note held on from the previous one on its string.
    /// </summary>
    class SongTieMessage : SongNotationMessage
    {
        public SongTieMessage(int duration)
            : base(duration)
        {
        }

        public override bool Equals(object obj)
        {
            return obj is SongTieMessage && base.Equals(obj);
        }

        public override string ToString()
        {
            return "TIE" + base.ToString();
        }
    }
}
