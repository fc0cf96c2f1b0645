// Stand-in for Xamarin.Insights (the crash and analytics reporting service): each call writes what it
// is given to the log, one line on standard error.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin
{
    public static class Insights
    {
        public enum Severity
        {
            Warning,
            Error,
            Critical
        }

        public static void Identify(string uid, IDictionary<string, string> table)
        {
            var traits = table == null ? string.Empty : string.Join(", ", table.Select(pair => pair.Key + "=" + pair.Value));
            Console.Error.WriteLine($"insights: identify {uid} {traits}".TrimEnd());
        }

        public static void Save()
        {
            Console.Error.WriteLine("insights: save");
        }

        public static void Report(Exception exception = null, Severity warningLevel = Severity.Warning)
        {
            // The message is folded onto the line so each report stays one log line.
            var message = exception == null ? string.Empty : exception.GetType().FullName + ": " + exception.Message.Replace('\r', ' ').Replace('\n', ' ');
            Console.Error.WriteLine($"insights: report {warningLevel}: {message}".TrimEnd());
        }
    }
}
