// Stand-in for the Branch Xamarin SDK (deep-link sessions): the callback interface that Core.App
// implements and its error type. The stand-in screen's `link` command plays the service's part by
// calling InitSessionComplete with the link's data.
using System.Collections.Generic;

namespace BranchXamarinSDK
{
    public class BranchError
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }

    public interface IBranchSessionInterface
    {
        void InitSessionComplete(Dictionary<string, object> data);
        void CloseSessionComplete();
        void SessionRequestError(BranchError error);
    }
}
