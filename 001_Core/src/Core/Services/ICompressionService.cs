/*
 * Compresses an image file to a given quality and target size and returns a string.
 */
using System.Threading.Tasks;

namespace Core.Services
{
	public interface ICompressionService
	{
		Task<string> CompressImageAsync(string filePath, int quality, int desiredWidth, int desiredHeight);
	}
}
