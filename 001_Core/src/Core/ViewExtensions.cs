/*
 * Factory and extension helpers that build Xamarin.Forms controls wired to view-model properties
 * by binding-path strings, looking styles up by key in the application resources. Action buttons
 * and labels either bind a command path or, without one, post their bound action and binding
 * context to ActionHandler on the main thread. Grid helpers add rows, columns and positioned
 * children. The loading button stacks a button and a spinner in one grid cell, both driven by an
 * IsBusy property on the binding context.
 */
using System;

using Xamarin.Forms;
using Glad.Api.Models;
using Glad.Api.Models.Actions;
using Core.Helpers;
using Core.Views;
using Core.Controls;

namespace Core
{
	public static class ViewExtensions
	{
		/// <summary>
		/// Sets no style key, unlike CreateSecondaryButton, which applies SecondaryButtonStyle.
		/// </summary>
		public static Button CreatePrimaryButton (string textBinding = null, string commandBinding = null, string commandParameterBinding = null)
		{

			return CreateButton (null, textBinding, commandBinding, commandParameterBinding);
		}

		public static Button CreateSecondaryButton (string textBinding = null, string commandBinding = null, string commandParameterBinding = null)
		{

			return CreateButton (null, textBinding, commandBinding, commandParameterBinding, "SecondaryButtonStyle");
		}

		/// <summary>
		/// Literal text wins over textBinding, and only one of them is applied. A resource that is
		/// not a Style yields a null Style through the as-cast.
		/// </summary>
		public static Button CreateButton (string text = null, string textBinding = null, string commandBinding = null, string commandParameterBinding = null, string styleKey = null)
		{
			var button = new ExtendedButton ();
			if (text.HasValue ()) {
				button.Text = text;
			} else if (textBinding.HasValue ()) {
				button.SetBinding (Button.TextProperty, textBinding);
			}

			if (commandBinding.HasValue ()) {
				button.SetBinding (Button.CommandProperty, commandBinding);
			}

			if (commandParameterBinding.HasValue ()) {
				button.SetBinding (Button.CommandParameterProperty, commandParameterBinding);
			}

			if (styleKey.HasValue ()) {
				button.Style = Application.Current.Resources [styleKey] as Style;
			}

			return button;
		}

		/// <summary>
		/// With bindingPath, the text is the bound action's Title in uppercase, the action itself
		/// becomes the command parameter, and the button hides when the action has no value per
		/// HasValueConverter. Otherwise the fixed text and commandParameter are used.
		/// </summary>
		public static Button CreateActionButton (string bindingPath, string text = null, object commandParameter = null, string commandPath = null, string parentPath = null)
		{
			var button = new FlatButton {
				Style = Application.Current.Resources ["ActionButtonStyle"] as Style
			};

			if (bindingPath.HasValue ()) {
				button.SetBinding (Button.TextProperty, bindingPath + ".Title", converter: new UppercaseConverter ());
				button.SetBinding (Button.CommandParameterProperty, bindingPath);
				button.SetBinding (FlatButton.IsVisibleProperty, bindingPath, converter: new HasValueConverter ());
			} else if (text.HasValue ()) {
				button.Text = text;
				if (commandParameter != null) {
					button.CommandParameter = commandParameter;
				}
			}

			if (commandPath.HasValue ()) {
				button.SetBinding (Button.CommandProperty, commandPath);
			} else {
				// Without a command path, a tap hands the bound action, the view model and
				// parentPath (else the path of the card list holding it) to ActionHandler.
				button.Clicked += (sender, e) => {
					// CommandParameter and BindingContext are read from the sender at tap time, so
					// the action handled is whatever is bound then, not at creation.
					Device.BeginInvokeOnMainThread (async () => {
						var senderButton = (Button)sender;
						await ActionHandler.HandleAction (senderButton.CommandParameter as BaseAction, senderButton.BindingContext as ViewModel, senderButton, parentPath ?? (senderButton.BindingContext as ViewModel)?.ParentViewModel?.Path);
					});
				};
			}

			return button;
		}

		/// <summary>
		/// Mirrors CreateActionButton for a label. Its fallback tap passes no button and no parent
		/// path to ActionHandler, and commandParameter is used only when commandPath is given.
		/// </summary>
		public static ActionLabel CreateActionLabel (string bindingPath, string text = null, object commandParameter = null, string commandPath = null)
		{
			var label = new ActionLabel {
				Style = Application.Current.Resources ["ActionTextStyle"] as Style
			};

			if (bindingPath.HasValue ()) {
				label.SetBinding (Label.TextProperty, bindingPath + ".Title", converter: new UppercaseConverter ());
				label.SetBinding (ActionLabel.CommandParameterProperty, bindingPath);
				label.SetBinding (ActionLabel.IsVisibleProperty, bindingPath, converter: new HasValueConverter ());
			} else if (text.HasValue ()) {
				label.Text = text;
			}

			if (commandPath.HasValue ()) {
				label.SetTapCommand (commandPath, parameterObject: commandParameter);
			} else {
				var gestureRecognizer = new TapGestureRecognizer ();
				gestureRecognizer.Tapped += (sender, e) => {
					Device.BeginInvokeOnMainThread (async () => {
						var senderLabel = (ActionLabel)sender;
						await ActionHandler.HandleAction (senderLabel.CommandParameter as BaseAction, senderLabel.BindingContext as ViewModel, null, null);
					});
				};
				label.GestureRecognizers.Add (gestureRecognizer);
			}


			return label;
		}

		public static HtmlLabel CreateHtmlLabel (string text = null, string textBinding = null, string styleKey = "HtmlTextStyle")
		{
			// styleKey defaults to HtmlTextStyle. Passing null or empty leaves the label unstyled.
			var label = new HtmlLabel {
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			if (text.HasValue ()) {
				label.Text = text;
			} else if (textBinding.HasValue ()) {
				label.SetBinding (Label.TextProperty, textBinding);
			}

			if (styleKey.HasValue ()) {
				label.Style = Application.Current.Resources [styleKey] as Style;
			}

			// Collapses the label (height 0, hidden) whenever the bound text has no value per
			// HasValueConverter, so empty HTML takes no space.
			if (textBinding.HasValue ()) {
				var trigger = new DataTrigger (typeof(HtmlLabel)) {
					Binding = new Binding (textBinding, converter: new HasValueConverter ()),
					Value = false
				};

				trigger.Setters.Add (HtmlLabel.HeightRequestProperty, 0);
				trigger.Setters.Add (HtmlLabel.IsVisibleProperty, false);

				label.Triggers.Add (trigger);
			}

			return label;
		}

		/// <summary>
		/// The converter applies only to bound text, never to a literal text.
		/// </summary>
		public static Label CreateLabel (string text = null, string textBinding = null, string styleKey = null, IValueConverter converter = null)
		{
			var label = new Label ();
			if (text.HasValue ()) {
				label.Text = text;
			} else if (textBinding.HasValue ()) {
				if (converter != null) {
					label.SetBinding (Label.TextProperty, textBinding, converter: converter);
				} else {
					label.SetBinding (Label.TextProperty, textBinding);
				}
			}

			if (styleKey.HasValue ()) {
				label.Style = Application.Current.Resources [styleKey] as Style;
			}

			return label;
		}

		/// <summary>
		/// For bound text with the icons font family, IconConverter transforms the value; other
		/// families bind it unchanged. fontFamily must be non-null when textBinding is used, since
		/// Equals is called on it. fontSize applies only when no styleKey is given.
		/// </summary>
		public static Label CreateIconLabel (Color color, string fontFamily, string text = null, string textBinding = null, string styleKey = null, double fontSize = 20d)
		{
			var label = new IconLabel {
				TextColor = color,
			};

			if (text.HasValue ()) {
				label.Text = text;
			} else if (textBinding.HasValue ()) {
				if (fontFamily.Equals ("icons")) {
					label.SetBinding (Label.TextProperty, textBinding, converter: new IconConverter ());
				} else {
					label.SetBinding (Label.TextProperty, textBinding);
				}
			}

			if (styleKey.HasValue ()) {
				label.Style = Application.Current.Resources [styleKey] as Style;
			} else {
				label.FontSize = fontSize;
			}

			if (fontFamily.HasValue ()) {
				label.FontFamily = fontFamily;
			}

			return label;
		}

		public static Label SetHorizontalOptions (this Label label, LayoutOptions options)
		{
			label.HorizontalOptions = options;
			return label;
		}

		/// <summary>
		/// Spans of 0 or less leave the grid's default span of 1.
		/// </summary>
		public static void AddView (this Grid grid, View view, int row, int column, int columnSpan = 0, int rowSpan = 0)
		{
			Grid.SetRow (view, row);
			Grid.SetColumn (view, column);
			if (columnSpan > 0) {
				Grid.SetColumnSpan (view, columnSpan);
			}
			if (rowSpan > 0) {
				Grid.SetRowSpan (view, rowSpan);
			}
			grid.Children.Add (view);
		}

		/// <summary>
		/// Without a height, the row takes one star, an equal share of the leftover space. A given
		/// value is an absolute height.
		/// </summary>
		public static void AddRow (this Grid grid, double? height = null)
		{
			if(height.HasValue)
			{
				grid.RowDefinitions.Add (new RowDefinition {
				Height =  height.Value
			});
			}
			else
			{
				grid.RowDefinitions.Add (new RowDefinition {
				Height = new GridLength (1, GridUnitType.Star)
			});
			}
			
		}

		/// <summary>
		/// Same rule as AddRow: null gives one star, and a value gives an absolute width.
		/// </summary>
		public static void AddColumn (this Grid grid, double? width = null)
		{
			if (width.HasValue) {
				grid.ColumnDefinitions.Add (new ColumnDefinition {
					Width = width.Value
				});
			} else {
				grid.ColumnDefinitions.Add (new ColumnDefinition {
					Width = new GridLength (1, GridUnitType.Star)
				});
			}

		}

		/// <summary>
		/// A string parameter is a binding path and wins over parameterObject, which is a fixed
		/// value. Each call adds another recognizer rather than replacing one.
		/// </summary>
		public static View SetTapCommand (this View view, string path, string parameter = null, object parameterObject = null)
		{
			var gestureRecognizer = new TapGestureRecognizer ();
			gestureRecognizer.SetBinding (TapGestureRecognizer.CommandProperty, path);
			if (parameter.HasValue ()) {
				gestureRecognizer.SetBinding (TapGestureRecognizer.CommandParameterProperty, parameter);
			} else if (parameterObject != null) {
				gestureRecognizer.CommandParameter = parameterObject;
			}
			view.GestureRecognizers.Add (gestureRecognizer);
			return view;
		}

		/// <summary>
		/// Binds the button's own Command instead of adding a gesture recognizer.
		/// </summary>
		public static Button SetTapCommand (this Button button, string path, string parameter = null)
		{
			button.SetBinding (Button.CommandProperty, path);
			if (parameter.HasValue ()) {
				button.SetBinding (Button.CommandParameterProperty, parameter);
			}
			return button;
		}

		public static ActivityIndicator CreateActivityIndicator (string isRunningBinding = "IsBusy")
		{
			return CreateActivityIndicator (Color.Gray, isRunningBinding);
		}

		/// <summary>
		/// The spinner runs while the property at isRunningBinding is true; the parameterless
		/// overload uses gray.
		/// </summary>
		public static ActivityIndicator CreateActivityIndicator (Color color, string isRunningBinding = "IsBusy")
		{
			var indicator = new ExtendedActivityIndicator () {
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				Color = color
			};
			indicator.SetBinding (ActivityIndicator.IsRunningProperty, isRunningBinding);
			return indicator;
		}

		public static Label CreateDisclosure ()
		{
			// The 26 size takes effect because no styleKey is passed.
			var disclosure = CreateIconLabel (Color.FromHex ("#999999"), "FontAwesome", FontAwesome.AngleRight, fontSize: 26d);
			disclosure.FontAttributes = FontAttributes.None;
			disclosure.VerticalOptions = LayoutOptions.CenterAndExpand;
			disclosure.HorizontalOptions = LayoutOptions.End;
			// Shown only when Model.View has a value per HasValueConverter.
			disclosure.SetBinding (Label.IsVisibleProperty, "Model.View", converter: new HasValueConverter ());
			return disclosure;
		}

		/// <summary>
		/// Treats the current text as a fraction: "0.1234" with roundDecimal 1 gives 12.34, then
		/// 12.3. No percent sign is added. Double.Parse uses the current culture and throws on
		/// non-numeric text.
		/// </summary>
		public static Label ConvertToPercentage (this Label label, int roundDecimal)
		{
			if (label != null && label.Text.HasValue ()) {
				double amount = Double.Parse (label.Text);
				amount = amount * 100;
				amount = Math.Round (amount, roundDecimal);
				label.Text = amount.ToString ();
			}
			return label;
		}


		public static View CreateLoadingButton (string buttonText, string buttonCommand, string styleId = null)
		{
			var button = new ExtendedButton {
				Text = buttonText,
			};

			// StyleId is an element identifier, not a resource style lookup.
			if (styleId.HasValue ()) {
				button.StyleId = styleId;
			}

			button.SetBinding (Button.CommandProperty, buttonCommand);
			// While IsBusy is true the text is cleared so only the spinner shows; idleTrigger
			// restores it after.
			var busyTrigger = new DataTrigger (typeof(Button)) {
				Binding = new Binding ("IsBusy"),
				Value = true
			};

			busyTrigger.Setters.Add (Button.TextProperty, string.Empty);

			var idleTrigger = new DataTrigger (typeof(Button)) {
				Binding = new Binding ("IsBusy"),
				Value = false
			};

			// Restores the buttonText captured at creation each time IsBusy turns false.
			idleTrigger.Setters.Add (Button.TextProperty, buttonText);

			button.Triggers.Add (busyTrigger);
			button.Triggers.Add (idleTrigger);

			var grid = new Grid ();

			var indicator = new ActivityIndicator {
				Color = Color.White
			};
			// Button and spinner share the grid's single cell, with the spinner on top. When not
			// busy, it is input-transparent so taps reach the button; while busy, it blocks them.
			indicator.SetBinding (ActivityIndicator.InputTransparentProperty, "IsBusy", converter: new InverseBoolConverter ());
			indicator.SetBinding (ActivityIndicator.IsRunningProperty, "IsBusy");

			grid.Children.Add (button);
			grid.Children.Add (indicator);
			return grid;
		}
	}
}
