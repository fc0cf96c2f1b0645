using System.Collections.Generic;
using System.Linq;

namespace Core
{
	public static class EnumerableExtensions
	{
		/// <summary>
		/// Splits the items into consecutive groups of size; the last group holds the remainder.
		/// </summary>
		public static IEnumerable<IEnumerable<T>> GroupSelect<T> (this IEnumerable<T> source, int size)
		{
			return source.Chunk (size);
		}
	}
}
