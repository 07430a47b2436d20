/*
 * Fetches a cropped image by file id and offsets, stores it once in the personal folder and
 * returns its path; GetImage decodes that file into a Bitmap.
 */
using Android.Graphics;
using System;
using System.IO;
using System.Net;
using Ixdenix.ObvoLia.Clients.Android;
using Ixdenix.Api.ServiceLayer.Sdk;

namespace Ixdenix.ObvoLia.Clients.Android
{
	public class ImageLoader : IImageLoader
	{
        readonly IObvoLiaStartupService obvoliaStartupService;

        public ImageLoader(IObvoLiaStartupService obvoliaStartupService)
        {
            this.obvoliaStartupService = obvoliaStartupService;
        }

        public ImageLoader()
            : this(new ObvoLiaStartupServiceProvider())
        {
        }

		public string Load(Guid? fileId, int? xOffset, int? yOffset)
        {
            try
            {
                // The template receives the file id as {0} and the offsets as {1} and {2}; a null
                // offset formats as an empty string.
                var url = string.Format(
                    obvoliaStartupService.GetApis().Result.ProductItemCropedUrlTemplate, 
                    fileId, 
                    xOffset, 
                    yOffset);

                // The cache file name is the three values run together; for example, a guid with
                // offsets 10 and 20 gives the guid text followed by 1020.
                var fileName = string.Format("{0}{1}{2}", fileId, xOffset, yOffset);
                var localPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), fileName);
                var image = new FileInfo(localPath);
                
                if (!image.Exists)
                {
                    using (var client = new WebClient())
                    {
                        var downloadedData = client.DownloadData(url);
                        
                        if (!new FileInfo(localPath).Exists)
                        {
                            System.IO.File.WriteAllBytes(localPath, downloadedData);
                        }
                    }

                }

                return localPath;
            }
            catch (Exception)
            {
                // Any failure, from a missing template to a network or file error, yields null,
                // which GetImage passes on.
                return null;
            }
        }

        public Bitmap GetImage(Guid? fileId, int? xOffset, int? yOffset)
        {
            var localPath = Load(fileId, xOffset, yOffset);

            if (localPath == null)
                return null;

            return BitmapFactory.DecodeFile(localPath);
        }
	}    
}
