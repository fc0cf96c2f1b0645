/*
 * Shares an item through the platform, guarded by an IsSupported flag.
 */
using System.Threading.Tasks;
using Core.Models;

namespace Core.Services
{
	public interface IShareService
	{
		bool IsSupported { get; }
		Task Share(ShareItem item);
	}
}
