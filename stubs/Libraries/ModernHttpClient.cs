// Stand-in for ModernHttpClient (native HTTP stacks for HttpClient). The code only imports the
// namespace; the handler is the plain .NET one.
using System.Net.Http;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
