/*
 * Converts between RGB and HSV for a color picker, with H in degrees and S and V from 0 to 1. The
 * Color overload truncates each channel to an integer from 0 to 255 before the double overload
 * does the math. ConvertHsvToRgb maps the six 60-degree sectors back to RGB and returns a Color
 * with the given alpha. HsvColor carries the result and offers 0-1 normalized views.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

namespace UnityEngine.UI.Extensions.ColorPicker
{
    public static class HSVUtil
    {
        public static HsvColor ConvertRgbToHsv(Color color)
        {
            // Arguments go in red, green, blue order into parameters named r, b, g. Inside the
            // double overload, the one named g therefore holds blue and the one named b holds
            // green.
            return ConvertRgbToHsv((int)(color.r * 255), (int)(color.g * 255), (int)(color.b * 255));
        }

        public static HsvColor ConvertRgbToHsv(double r, double b, double g)
        {
            double min, max, delta;
            double hue = 0;

            min = Math.Min(Math.Min(r, g), b);
            max = Math.Max(Math.Max(r, g), b);

            delta = max - min;

            double saturation;

            // A max of 0, which is black, gives saturation 0 and avoids dividing by zero.
            if (max == 0)
            {
                saturation = 0;
            }
            else
            {
                saturation = delta / max;
            }

            if (saturation == 0)
            {
                // Greys get hue 360, which the mirroring below turns into H 0.
                hue = 360;
            }
            else
            {
                // Greys never reach this branch, so delta is never 0 here.
                if (r == max)
                    hue = (g - b) / delta;
                else if (g == max)
                    hue = 2 + (b - r) / delta;
                else if (b == max)
                    hue = 4 + (r - g) / delta;
                hue *= 60;
                if (hue <= 0.0)
                    hue += 360;
            }

            HsvColor result = new HsvColor();
            // Swapping green and blue reflects hue, and 360 - hue reflects it back. Example: Color
            // (1,0.5,0) becomes 255,127,0; the raw hue (0-127)/255*60 is about -29.88, which
            // becomes 330.12, so H is about 29.88 with S 1 and V 1.
            result.H = 360 - hue;
            result.S = saturation;
            // V is divided by 255, so direct callers of the double overload must pass channels
            // from 0 to 255.
            result.V = max / 255;
            return result;
        }

        public static Color ConvertHsvToRgb(double h, double s, double v, float alpha)
        {
            double r = 0;
            double g = 0;
            double b = 0;

            // Zero saturation gives grey at value v whatever the hue.
            if (s == 0)
            {
                r = v;
                g = v;
                b = v;
            }
            else
            {

                // A hue of exactly 360 maps to sector 0 with fraction 0. Any other hue is divided
                // by 60 to give its sector and the position within it.
                if (h == 360)
                {
                    h = 0;
                }
                else
                {
                    h = h / 60;
                }
                // Example: h 30 becomes 0.5, so the sector is 0 and f is 0.5; with s 1 and v 1, p
                // is 0 and t is 0.5, giving RGB (1, 0.5, 0).
                int i = (int)h;
                double f = h - i;

                double p = v * (1 - s);
                double q = v * (1 - (s * f));
                double t = v * (1 - (s * (1 - f)));

                switch (i)
                {
                    case 0:
                        r = v;
                        g = t;
                        b = p;
                        break;
                    case 1:
                        r = q;
                        g = v;
                        b = p;
                        break;
                    case 2:
                        r = p;
                        g = v;
                        b = t;
                        break;
                    case 3:
                        r = p;
                        g = q;
                        b = v;
                        break;
                    case 4:
                        r = t;
                        g = p;
                        b = v;
                        break;
                    // Any sector outside 0 to 4 lands here, the 300 to 360 degree range.
                    default: // case 5:
                        r = v;
                        g = p;
                        b = q;
                        break;
                }

            }
            return new Color((float)r, (float)g, (float)b, alpha);
        }
    }







    /// <summary>
    /// H is in degrees, and S and V are fractions from 0 to 1.
    /// </summary>
    public struct HsvColor
    {
        public double H;
        public double S;
        public double V;

        public HsvColor(double h, double s, double v)
        {
            this.H = h;
            this.S = s;
            this.V = v;
        }

        public float NormalizedH
        {
            // H is cast to float before dividing, so 90 becomes 0.25 rather than an integer
            // result.
            get { return (float)H / 360; }
            set { H = value * 360; }
        }
        public float NormalizedS
        {
            get { return (float)S; }
            set { S = value; }
        }
        public float NormalizedV
        {
            get { return (float)V; }
            set { V = value; }
        }

        public override string ToString()
        {
            // Each component is printed with two decimals in the current culture's format, for
            // example {29.88,1.00,1.00}.
            return "{" + this.H.ToString("f2") + "," + this.S.ToString("f2") + "," + this.V.ToString("f2") + "}";
        }
    }
}
