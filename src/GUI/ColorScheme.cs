/*
 * Holds an eight-entry color palette, looked up by position or by a duration's index. An optional
 * single color, while set, is returned by every lookup instead. The scheme is in unique mode
 * whenever uniqueColor differs from Color.Empty. setColor leaves that mode by first spreading the
 * unique color over the palette, and assigning Colors also clears it. Two helpers fill the palette
 * as brightness gradients from a base color.
 */
using System;
using System.Drawing;


using GuitarTrainer;
using GuitarTrainer.GuitarProComponents;

namespace GuitarTrainer.GUI
{
    class ColorScheme
    {
        private Color uniqueColor;
        /// <summary>
        /// Default palette; every replacement array must match its length of 8.
        /// </summary>
        private Color[] colors = {
            Color.Cyan,Color.Blue,Color.Black,
            Color.Red,Color.Green,Color.Olive,
            Color.Gold,Color.Yellow};

        public ColorScheme()
        {
            this.uniqueColor = Color.Empty;
        }

        /// <summary>
        /// An empty argument leaves uniqueColor at its default, which equals Color.Empty, so the
        /// scheme uses the palette.
        /// </summary>
        public ColorScheme(Color c)
        {
            if (c != Color.Empty)
            {
                this.uniqueColor = c;
            }
        }

        /// <summary>
        /// colors[p] is baseColor with p*delta added to each channel, or white once any channel
        /// would go past 255. Example: base (100,100,100) with delta 20 gives 100, 120, and so on
        /// up to 240 at index 7.
        /// </summary>
        public void gradientLighterFrom(Color baseColor, int delta)
        {
            Color toUse = baseColor;
            int r, s, v, diff;
            r = baseColor.R;
            s = baseColor.G;
            v = baseColor.B;
            for (int p = 0; p < colors.Length; p++)
            {
                colors[p] = toUse;
                diff = (p + 1) * delta;
                if ((r + diff) > 255 || (s + diff) > 255 || (v + diff) > 255)
                {
                    toUse = Color.White;
                }
                else
                {
                    toUse = Color.FromArgb(r + diff, s + diff, v + diff);
                }
            }
        }

        /// <summary>
        /// Fills from the end: colors[7] is baseColor and colors[p] adds (7-p)*delta to each
        /// channel, turning white past 255, so index 0 is the lightest. Example: base (100,100,100)
        /// with delta 20 puts 240 at index 0.
        /// </summary>
        public void gradientDarkerUntil(Color baseColor, int delta)
        {
            Color toUse = baseColor;
            int r, s, v, diff;
            r = baseColor.R;
            s = baseColor.G;
            v = baseColor.B;
            for (int p = colors.Length - 1; p >= 0; p--)
            {
                colors[p] = toUse;
                diff = (8 - p) * delta;
                if ((r + diff) > 255 || (s + diff) > 255 || (v + diff) > 255)
                {
                    toUse = Color.White;
                }
                else
                {
                    toUse = Color.FromArgb(r + diff, s + diff, v + diff);
                }
            }
        }

        /// <summary>
        /// Returns false and changes nothing for an out-of-range pos. In unique mode, every other
        /// entry first takes the unique color so that only pos differs, and unique mode ends.
        /// </summary>
        public bool setColor(Color c, int pos)
        {
            bool success = false;
            if (pos >= 0 && pos < this.colors.Length)
            {
                if (uniqueColor != Color.Empty)
                {
                    for (int i = 0; i < colors.Length; i++)
                    {
                        if (i != pos)
                        {
                            colors[i] = uniqueColor;
                        }
                        else
                        {
                            colors[pos] = c;
                        }
                    }
                    uniqueColor = Color.Empty;
                }
                else
                {
                    colors[pos] = c;
                }
                success = true;
            }
            return success;
        }

        /// <summary>
        /// The getter exposes the internal array, so writing its entries changes the scheme. The
        /// setter stores the given array itself, only when its length matches, and ends unique
        /// mode.
        /// </summary>
        public Color[] Colors
        {
            get
            {
                return this.colors;
            }
            set
            {
                if (value != null)
                {
                    if (value.Length == this.colors.Length)
                    {
                        this.colors = value;
                        this.uniqueColor = Color.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Out-of-range positions give Color.Empty, even in unique mode.
        /// </summary>
        public Color getColor(int pos)
        {
            Color toret = Color.Empty;
            if (pos >= 0 && pos < colors.Length)
            {
                if (uniqueColor != Color.Empty)
                {
                    toret = uniqueColor;
                }
                else
                {
                    toret = colors[pos];
                }
            }
            return toret;
        }

        /// <summary>
        /// In unique mode any non-null duration gets the unique color; otherwise the duration's
        /// index must fall within the palette.
        /// </summary>
        public Color getColor(GPDuration duration)
        {
            Color toret = Color.Empty;
            if (duration != null)
            {
                if (uniqueColor != Color.Empty)
                {
                    toret = uniqueColor;
                }
                else
                {

                    int pos = duration.getIndex();
                    if (pos >= 0 && pos < colors.Length)
                    {
                        toret = colors[pos];
                    }
                }
            }
            return toret;
        }

        public Color UniqueColor
        {
            get
            {
                return uniqueColor;
            }
            set
            {
                uniqueColor = value;
            }
        }

        public bool isUniqueColor()
        {
            return uniqueColor != Color.Empty;
        }

        /// <summary>
        /// Equal only when both are in unique mode with the same color, or both use palettes with
        /// matching entries in order.
        /// </summary>
        public bool equals(ColorScheme cs)
        {
            bool result = false;
            if (cs != null)
            {
                if (uniqueColor != Color.Empty)
                {
                    result = uniqueColor.Equals(cs.uniqueColor);
                }
                else if (cs.uniqueColor == Color.Empty)
                {
                    int p = 0;
                    do
                    {
                        result = colors[p].Equals(cs.colors[p]);
                        p++;
                    } while (result && p < colors.Length);
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the unique color, or else a copy of the palette array. In unique mode the clone
        /// keeps the default palette.
        /// </summary>
        public ColorScheme clone()
        {
            ColorScheme x = new ColorScheme();
            if (this.isUniqueColor())
            {
                x.uniqueColor = uniqueColor;
            }
            else
            {
                x.colors = (Color[])colors.Clone();
            }
            return x;
        }
    }
}
