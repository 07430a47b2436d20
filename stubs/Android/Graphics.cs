// Stands in for the Android platform (Mono.Android): Android.Graphics, Android.Text and Android.Util.
using System;
using System.Globalization;
using System.IO;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public static Color Black
        {
            get { return new Color(unchecked((int)0xFF000000)); }
        }

        public static Color Gray
        {
            get { return new Color(unchecked((int)0xFF888888)); }
        }

        /// <summary>"#RRGGBB" or "#AARRGGBB".</summary>
        public static Color ParseColor(string colorString)
        {
            uint value;
            // Only #RRGGBB and #AARRGGBB are accepted; Android's ParseColor also takes color names
            // such as red or blue, which throw here.
            if (colorString == null || !colorString.StartsWith("#") || (colorString.Length != 7 && colorString.Length != 9)
                || !uint.TryParse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
            {
                throw new ArgumentException("Unknown color");
            }
            return new Color(unchecked((int)(colorString.Length == 7 ? value | 0xFF000000 : value)));
        }

        public int ToArgb()
        {
            return this.argb;
        }

        public override string ToString()
        {
            return "#" + this.argb.ToString("x8");
        }
    }

    /// <summary>A bitmap's size, and the image file it came from (<see cref="Source"/>, host hook); pixels are not kept.</summary>
    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap(int width, int height, string source)
        {
            this.Width = width;
            this.Height = height;
            this.Source = source;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public string Source { get; internal set; }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            return new Bitmap(width, height, null);
        }

        public sealed class Config
        {
            public static readonly Config Argb8888 = new Config();
        }
    }

    public static class BitmapFactory
    {
        /// <summary>Reads a PNG's size from its header; null for a missing or undecodable file.</summary>
        public static Bitmap DecodeFile(string pathName)
        {
            if (!File.Exists(pathName)) return null;
            var header = new byte[24];
            using (var file = File.OpenRead(pathName))
            {
                // Only PNG files decode; a JPEG, GIF, WebP or BMP file gives null here, while
                // Android's BitmapFactory decodes them.
                if (file.Read(header, 0, 24) < 24 || header[1] != 'P' || header[2] != 'N' || header[3] != 'G') return null;
            }
            return new Bitmap(BigEndian(header, 16), BigEndian(header, 20), pathName);
        }

        static int BigEndian(byte[] bytes, int offset)
        {
            return bytes[offset] << 24 | bytes[offset + 1] << 16 | bytes[offset + 2] << 8 | bytes[offset + 3];
        }
    }

    /// <summary>Draws onto a bitmap; drawing a bitmap carries its source over.</summary>
    public class Canvas : Java.Lang.Object
    {
        readonly Bitmap bitmap;

        public Canvas(Bitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        /// <summary>
        /// Draws nothing, because no pixels are kept; DrawCircle below likewise does nothing.
        /// </summary>
        public void DrawARGB(int a, int r, int g, int b)
        {
        }

        public void DrawCircle(float cx, float cy, float radius, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
        {
            this.bitmap.Source = bitmap.Source;
        }
    }

    public class Paint : Java.Lang.Object
    {
        public bool AntiAlias { get; set; }
        public Xfermode Xfermode { get; private set; }

        public Xfermode SetXfermode(Xfermode xfermode)
        {
            this.Xfermode = xfermode;
            return xfermode;
        }
    }

    public class Xfermode : Java.Lang.Object
    {
    }

    public class PorterDuffXfermode : Xfermode
    {
        public PorterDuffXfermode(PorterDuff.Mode mode)
        {
        }
    }

    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode
        {
            SrcIn = 5
        }
    }

    public class Rect : Java.Lang.Object
    {
        public Rect(int left, int top, int right, int bottom)
        {
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            this.Color = color;
        }

        public Color Color { get; private set; }
    }
}

namespace Android.Text
{
    public class SpannableString : Java.Lang.Object, Java.Lang.ICharSequence
    {
        readonly string text;

        public SpannableString(string source)
        {
            this.text = source;
        }

        public int Length()
        {
            return this.text.Length;
        }

        /// <summary>
        /// Spans are not kept, so colors set this way never show in the text.
        /// </summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
        }

        public override string ToString()
        {
            return this.text;
        }
    }

    public enum SpanTypes
    {
        InclusiveInclusive = 18
    }
}

namespace Android.Text.Style
{
    public class ForegroundColorSpan : Java.Lang.Object
    {
        public ForegroundColorSpan(Android.Graphics.Color color)
        {
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
    }
}
