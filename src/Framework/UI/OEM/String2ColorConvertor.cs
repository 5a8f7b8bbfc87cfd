/*
 * Turns color strings into Color values, returning Color.Empty instead of throwing for null, empty
 * or unparsable text. Accepted forms are a KnownColor name, one integer read as packed ARGB, or
 * three (RGB) or four (ARGB) comma-separated channels.
 */
using System.Drawing;
using System;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace DRAREREX.Framework.UI.OEM
{
    public static class String2ColorConvertor
    {
        public static Color ToColor(int value)
        {
            return Color.FromArgb(value);
        }

        public static Color ToColor(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return Color.Empty;
            }

            try
            {
                KnownColor knownColor;
                // Purely numeric text is kept away from Enum.TryParse, which would otherwise
                // accept it as a KnownColor ordinal.
                if (!int.TryParse(value, out _) && Enum.TryParse(value, out knownColor))
                {
                    return Color.FromKnownColor(knownColor);
                }

                int[] values = value.Split(',').Select(v =>
                {
                    int result;
                    // Each part is tried as decimal first and then as hex, so "10" is ten, not
                    // sixteen. A part that fails both aborts to Color.Empty through the catch.
                    if (!int.TryParse(v, out result))
                    {
                        if (!int.TryParse(v, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result))
                        {
                            throw new Exception();
                        }
                    }
                    return result;

                }).ToArray();

                // Two parts, or five or more, fall through to Color.Empty. Channels outside 0–255
                // make FromArgb throw, and that is caught too.
                switch (values.Length)
                {
                    case 1: return Color.FromArgb(values[0]);
                    case 3: return Color.FromArgb(values[0], values[1], values[2]);
                    case 4: return Color.FromArgb(values[0], values[1], values[2], values[3]);
                }
            }
            catch (Exception)
            {
            }

            return Color.Empty;
        }
    }
}
