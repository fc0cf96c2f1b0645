using System;

namespace Glad.Api.Models.Actions
{
    /// <summary>
    /// Names the action key (an ActionTypes value) that the server sends for an action class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionAttribute : Attribute
    {
        public ActionAttribute()
        {
        }

        public string Type { get; set; }
    }
}
