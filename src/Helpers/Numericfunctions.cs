/*
 * Angle conversion factors and small extensions: Inverse negates a number, and IsNumeric reports
 * whether a string parses as a double.
 */
using System;

namespace SharpCrossSection.Helpers
{
    public static class Numericfunctions
    {
        /// <summary>
        /// PolygonClips multiplies an azimuth in degrees by this before passing it to Math.Tan.
        /// </summary>
        public static double DEGREEStoRADIANS = (Math.PI / 180);

        public static double RADIANStoDEGREES = (180 / Math.PI);

        public static int Inverse(this int value)
        {
            return -1 * value;
        }

        public static float Inverse(this float value)
        {
            return -1F * value;
        }

        public static double Inverse(this double value)
        {
            return -1D * value;
        }

        public static bool IsNumeric(this string value)
        {
            // The parsed value is thrown away; parsing follows the current culture.
            var result = 0.0;
            return double.TryParse(value, out result);
        }
    }
}
