using System.IO;

namespace Core.Services
{
	/// <summary>
	/// A photo picked or taken on the device, kept as a file; GetStream opens it for upload.
	/// </summary>
	public class PhotoResult
	{
		public PhotoResult ()
		{
		}

		public string FilePath { get; set; }

		/// <summary>
		/// Each call opens a new stream that the caller disposes.
		/// </summary>
		public Stream GetStream ()
		{
			return File.OpenRead (FilePath);
		}
	}
}
