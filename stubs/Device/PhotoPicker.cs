// Stand-in for the phone's photo picker and camera: the photo is a file whose path the user gives,
// from the environment variable GLAD_PHOTO_PATH when it is set, else as the answer to the screen's
// "photo path?" question (an empty answer cancels).
using System;
using System.IO;
using System.Threading.Tasks;
using Core.Services;

namespace Headless
{
    public class PhotoPicker : IPhotoPicker
    {
        public bool IsCameraAvailable { get { return true; } }

        public bool IsTakePhotoSupported { get { return true; } }

        public bool IsPickPhotoSupported { get { return true; } }

        public Task<PhotoResult> PickPhotoAsync(float compression)
        {
            return AskPhotoAsync();
        }

        public Task<PhotoResult> TakePhotoAsync(float compression)
        {
            return AskPhotoAsync();
        }

        static async Task<PhotoResult> AskPhotoAsync()
        {
            var path = Environment.GetEnvironmentVariable("GLAD_PHOTO_PATH");
            if (string.IsNullOrEmpty(path))
                path = await HeadlessPlatform.AskLine("photo path?");
            if (string.IsNullOrEmpty(path))
                return null;
            if (!File.Exists(path))
            {
                HeadlessPlatform.Print("photo: no file " + path);
                return null;
            }
            HeadlessPlatform.Print("photo: " + path);
            return new PhotoResult { FilePath = Path.GetFullPath(path) };
        }
    }
}
