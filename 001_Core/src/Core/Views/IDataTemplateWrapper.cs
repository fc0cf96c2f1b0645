/*
 * Wraps a Xamarin.Forms DataTemplate together with its type and a default flag.
 */
using System;

namespace Core.Views
{
	public interface IDataTemplateWrapper
	{
		bool IsDefault { get; set; }
		Xamarin.Forms.DataTemplate WrappedTemplate { get; set; }

		Type Type { get; }
	}
}
