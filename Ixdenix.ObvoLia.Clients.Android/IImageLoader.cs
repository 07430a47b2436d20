/*
 * Contract for loading an image by optional file id and offsets.
 */
using Android.Graphics;
using System;

namespace Ixdenix.ObvoLia.Clients.Android
{
  public interface IImageLoader
  {
    string Load(Guid? fileId, int? xOffset, int? yOffset);
    Bitmap GetImage(Guid? fileId, int? xOffset, int? yOffset);
  }
}
