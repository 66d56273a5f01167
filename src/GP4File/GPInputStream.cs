using System;
using System.IO;

namespace GuitarTrainer.GP4File
{
    /// <summary>
    /// Reads the little-endian values of a Guitar Pro file; characters are one byte each.
    /// The end of the data raises an IOException.
    /// </summary>
    class GPInputStream
    {
        protected BinaryReader reader;
        public string version;

        public GPInputStream(BinaryReader fIn)
        {
            reader = fIn;
            version = "";
        }

        /// <summary>
        /// The copy shares the same BinaryReader, so reading through either object advances the
        /// position of both.
        /// </summary>
        public GPInputStream(GPInputStream gpIn)
        {
            reader = gpIn.reader;
            version = gpIn.version;
        }

        public int readInt()
        {
            return reader.ReadInt32();
        }

        public int readByte()
        {
            // Sign-extended, so a byte of 0xFF comes back as -1.
            return reader.ReadSByte();
        }

        public int readUnsignedByte()
        {
            return reader.ReadByte();
        }

        public bool readBoolean()
        {
            return reader.ReadByte() != 0;
        }

        public int read()
        {
            return reader.ReadByte();
        }

        public void read(ref byte[] b)
        {
            for (int i = 0; i < b.Length; i++)
            {
                b[i] = reader.ReadByte();
            }
        }

        public void skip(int n)
        {
            for (int i = 0; i < n; i++)
            {
                reader.ReadByte();
            }
        }

        /// <summary>
        /// A length byte, then n bytes of which the first ones are the string.
        /// </summary>
        public string readStringByte(int n)
        {
            int length = readUnsignedByte();
            string s = readString(n);
            // All n bytes are consumed whatever the length byte says, so the stream stays aligned;
            // a length above n is clamped. Length 3 with n 40 reads 41 bytes and returns the first
            // 3.
            return s.Substring(0, Math.Min(length, n));
        }

        /// <summary>
        /// An integer length, then the string.
        /// </summary>
        public string readStringInteger()
        {
            return readString(readInt());
        }

        /// <summary>
        /// An integer (length + 1), a length byte, then the string.
        /// </summary>
        public string readStringIntegerPlusOne()
        {
            // The integer is read and discarded; only the length byte decides how many bytes
            // follow.
            readInt();
            return readString(readUnsignedByte());
        }

        private string readString(int n)
        {
            char[] chars = new char[n];
            for (int i = 0; i < n; i++)
            {
                // Each byte becomes the char with the same code (0 to 255); no text encoding is
                // applied.
                chars[i] = (char)reader.ReadByte();
            }
            return new string(chars);
        }

        public void close()
        {
            reader.Close();
        }
    }
}
