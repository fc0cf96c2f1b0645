/*
 * Flag set of offline content; Full is 2+4+8+16, which is 30.
 */
using System;

namespace Glad.Api.Models
{
	[Flags]
	public enum OfflineDetailLevel
	{
		MyStay = 2,
		Suggestions = 4,
		Messages = 8,
		Featured = 16,
		Full = MyStay | Suggestions | Messages | Featured
	}
}
