/*
 * Factory contract that returns an IWebProxy instance.
 */
using System.Net;

namespace Core.Services
{
	public interface IHttpProxyFactory
	{
		IWebProxy GetWebProxy();
	}
}
