/*
 * Holds a share outcome: success and cancel flags, an error description, and a string dictionary
 * of extra results that starts empty.
 */
using System.Collections.Generic;

namespace Core.Models
{
    public class ShareResult
    {
        public ShareResult ()
        {
            Results = new Dictionary<string, string> ();
        }

        public bool Success { get; set; }

        public bool Canceled { get; set; }

        public string ErrorDescription { get; set; }

        public Dictionary<string, string> Results { get; set; }

        public override string ToString ()
        {
            // Results is formatted with the dictionary's own ToString, which prints its type name
            // rather than its entries.
            return string.Format ("[ShareResult: Success={0}, Canceled={1}, ErrorDescription={2}, Results={3}]", Success, Canceled, ErrorDescription, Results);
        }
    }
}
