/*
 * Contract for producing a clipped copy of an Android Bitmap.
 */
using Android.Graphics;

namespace Ixdenix.ObvoLia.Clients.Android
{
  public interface IImageUtils
  {
    Bitmap GetClip(Bitmap bitmap);
  }
}
