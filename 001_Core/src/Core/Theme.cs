/*
 * Builds the single current theme from a named factory, applies optional per-property overrides
 * through reflection, then writes named styles into the application's resource dictionary. Set
 * must run before anything reads Current, which is null until then, and after Application.Current
 * exists. Styles copy the colour values at the moment they are built. Changing a Theme property
 * afterwards therefore leaves the registered styles as they were.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Core
{
	/// <summary>
	/// The brand's colours and font, chosen by the build's theme name, and the named styles that
	/// views look up in the application resources.
	/// </summary>
	public class Theme
	{
		/// <summary>
		/// Maps a theme name to its factory. The only name listed is "tan", and Set throws
		/// KeyNotFoundException for any other name.
		/// </summary>
		static Dictionary<string, Func<Theme>> Themes = new Dictionary<string, Func<Theme>> {
			{ "tan", CreateTanTheme }
		};

		public Theme ()
		{
		}

		/// <summary>
		/// Pages read this while their constructors build views, so Set must already have run by
		/// then.
		/// </summary>
		public static Theme Current { get; private set; }

		public Color BackgroundColor { get; private set; }

		public Color LightBackgroundColor { get; private set; }

		public Color BorderColor { get; private set; }

		public Color PrimaryColor { get; private set; }

		public Color DarkTextColor { get; private set; }

		public Color NavigationBgColor { get; private set; }

		public Color IconColor { get; private set; }

		public Color SplashTextColor { get; private set; }

		public string FontFamily { get; private set; }

		/// <summary>
		/// Each override key is the name of a Theme property; the styles are built after the
		/// overrides, so they carry the overridden values.
		/// </summary>
		public static void Set (string theme, IDictionary<string, object> overrides)
		{
			// Every call builds a fresh instance, so overrides from an earlier call do not carry
			// over.
			Current = Themes[theme] ();

			if (overrides != null) {
				foreach (var entry in overrides) {
					// PropertyInfo.SetValue reaches the private setters. An unknown key makes
					// GetProperty return null and this line throw, and a value of the wrong type
					// fails inside SetValue. For example, {"PrimaryColor": Color.Red} gives the
					// button and action styles below a red colour.
					typeof(Theme).GetProperty (entry.Key).SetValue (Current, entry.Value);
				}
			}

			// Assigning by key replaces any style already stored under the same name instead of
			// throwing.
			Current.AddStyles (Application.Current.Resources);
		}

		static Theme CreateTanTheme ()
		{
			// The colours come from fixed hex strings, and the font is "Helvetica".
			return new Theme {
				BackgroundColor = Color.FromHex ("#F4EDE2"),
				LightBackgroundColor = Color.FromHex ("#FBF7F1"),
				BorderColor = Color.FromHex ("#D9C8B0"),
				PrimaryColor = Color.FromHex ("#A47148"),
				DarkTextColor = Color.FromHex ("#3D2B1F"),
				NavigationBgColor = Color.FromHex ("#7A5234"),
				IconColor = Color.FromHex ("#A47148"),
				SplashTextColor = Color.White,
				FontFamily = "Helvetica"
			};
		}

		void AddStyles (ResourceDictionary resources)
		{
			// These keys must match exactly the style names that views pass as strings, such as
			// "SecondaryButtonStyle" in MainPage and SplashPage, including the lower-case
			// "listTitleStyle".
			resources["SecondaryButtonStyle"] = CreateStyle<Button> (
				new Setter { Property = Button.BackgroundColorProperty, Value = Color.Transparent },
				new Setter { Property = Button.TextColorProperty, Value = PrimaryColor },
				new Setter { Property = Button.BorderColorProperty, Value = PrimaryColor },
				new Setter { Property = Button.BorderWidthProperty, Value = 1d });

			resources["ActionButtonStyle"] = CreateStyle<Button> (
				new Setter { Property = Button.BackgroundColorProperty, Value = Color.Transparent },
				new Setter { Property = Button.TextColorProperty, Value = PrimaryColor },
				new Setter { Property = Button.FontAttributesProperty, Value = FontAttributes.Bold });

			resources["BorderedButtonStyle"] = CreateStyle<Button> (
				new Setter { Property = Button.BackgroundColorProperty, Value = PrimaryColor },
				new Setter { Property = Button.TextColorProperty, Value = Color.White },
				new Setter { Property = Button.BorderColorProperty, Value = NavigationBgColor },
				new Setter { Property = Button.BorderWidthProperty, Value = 1d });

			resources["ActionTextStyle"] = CreateStyle<Label> (
				new Setter { Property = Label.TextColorProperty, Value = PrimaryColor },
				new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });

			resources["HtmlTextStyle"] = CreateStyle<Label> (
				new Setter { Property = Label.TextColorProperty, Value = DarkTextColor },
				new Setter { Property = Label.FontFamilyProperty, Value = FontFamily },
				new Setter { Property = Label.FontSizeProperty, Value = 14d });

			resources["TitleTextStyle"] = CreateStyle<Label> (
				new Setter { Property = Label.TextColorProperty, Value = DarkTextColor },
				new Setter { Property = Label.FontSizeProperty, Value = 20d },
				new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });

			resources["SmallTextStyle"] = CreateStyle<Label> (
				new Setter { Property = Label.TextColorProperty, Value = DarkTextColor },
				new Setter { Property = Label.FontSizeProperty, Value = 12d });

			resources["SmallGrayTextStyle"] = CreateStyle<Label> (
				new Setter { Property = Label.TextColorProperty, Value = Color.Gray },
				new Setter { Property = Label.FontSizeProperty, Value = 12d });

			resources["SectionTitleStyle"] = CreateStyle<Label> (
				new Setter { Property = Label.TextColorProperty, Value = PrimaryColor },
				new Setter { Property = Label.FontSizeProperty, Value = 16d },
				new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });

			resources["listTitleStyle"] = CreateStyle<Label> (
				new Setter { Property = Label.TextColorProperty, Value = DarkTextColor },
				new Setter { Property = Label.FontSizeProperty, Value = 16d });
		}

		/// <summary>
		/// Creates a style targeting T and adds the given setters in the order they are passed.
		/// </summary>
		static Style CreateStyle<T> (params Setter[] setters) where T : BindableObject
		{
			var style = new Style (typeof(T));

			foreach (var setter in setters) {
				style.Setters.Add (setter);
			}

			return style;
		}
	}
}
