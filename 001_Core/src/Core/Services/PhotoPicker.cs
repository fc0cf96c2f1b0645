/*
 * Picks or takes a photo with a compression factor after capability checks; PhotoSize lists size
 * presets.
 */
using System.Threading.Tasks;

namespace Core.Services
{
	public enum PhotoSize
	{
		Small,
		Medium,
		Large,
		Full
	}

	public interface IPhotoPicker
	{
		bool IsCameraAvailable { get; }
		bool IsTakePhotoSupported { get; }
		bool IsPickPhotoSupported { get; }

		Task<PhotoResult> PickPhotoAsync (float compression);
		Task<PhotoResult> TakePhotoAsync (float compression);
	}
}
