/*
 * Crops an Android Bitmap to a circle. A transparent ARGB_8888 copy of the same size receives an
 * anti-aliased circle centred at (width/2, height/2) with radius width/2, computed by integer
 * division. The source is then drawn with SrcIn, so only pixels under the circle remain. Example:
 * 100x60 gives centre (50,30) and radius 50, so the top and bottom of the circle are cut off. The
 * input is left unchanged and the caller owns the returned bitmap.
 */
using Android.Graphics;

namespace Ixdenix.ObvoLia.Clients.Android
{
    public class ImageUtils : IImageUtils
    {
        public Bitmap GetClip(Bitmap bitmap)
        {
            var roundBitmap = Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, Bitmap.Config.Argb8888);
            using (var canvas = new Canvas(roundBitmap))
            {
                using (var paint = new Paint())
                {
                    using (var rect = new Rect(0, 0, bitmap.Width, bitmap.Height))
                    {
                        paint.AntiAlias = true;
                        canvas.DrawARGB(0, 0, 0, 0);
                        canvas.DrawCircle((float)(bitmap.Width / 2), (float)(bitmap.Height / 2), (float)(bitmap.Width / 2), paint);
                        paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcIn));
                        canvas.DrawBitmap(bitmap, rect, rect, paint);

                        return roundBitmap;
                    }
                }
            }
        }
    }
}
