using System;

namespace Glad.Api.Models.Actions
{
    /// <summary>
    /// The Type string selects this action; it reloads the app's root content.
    /// </summary>
    [Action(Type = "view-root-action")]
    public class ViewRootAction : BaseAction
    {
        public ViewRootAction()
        { 
        }

        /// <summary>
        /// The root path to call a request for new root content.
        /// </summary>
        public string Path {get;set;}

        /// <summary>
        /// The catch all view descriptor if the request fails.
        /// </summary>
        public ViewFragmentDescriptor View {get;set;}
    }
}
