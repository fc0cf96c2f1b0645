/*
 * Passes an exception and its severity straight to Insights reporting.
 */
using System;
using Xamarin;

namespace Core
{
	public static class Logger
	{
		public static void Error (Exception exception, Insights.Severity severity)
		{
			Insights.Report (exception, severity);
		}
	}
}
