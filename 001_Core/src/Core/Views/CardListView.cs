using System;
using System.Collections.Generic;
using Core.ViewModels;
using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// List of cards, each shown by the card view of its view model's type, with pull to refresh
	/// and the descriptor's "no results" text while there are no cards.
	/// </summary>
	public class CardListView : BaseView
	{
		public CardListView ()
		{
			var grid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand, Padding = 0 };

			var listView = new ListView {
				HasUnevenRows = true,
				SeparatorVisibility = SeparatorVisibility.None,
				BackgroundColor = Theme.Current.LightBackgroundColor,
				IsPullToRefreshEnabled = true,
				ItemTemplate = new CardTemplateSelector ()
			};

			listView.SetBinding (ListView.ItemsSourceProperty, "Cards");
			// TwoWay so CardListViewModel opens the picked card and then clears the selection.
			listView.SetBinding (ListView.SelectedItemProperty, "SelectedItem", BindingMode.TwoWay);
			listView.SetBinding (ListView.RefreshCommandProperty, "RefreshCommand");
			listView.SetBinding (ListView.IsRefreshingProperty, "IsRefreshing");
			listView.SetBinding (ListView.FooterProperty, ".");
			listView.FooterTemplate = new DataTemplate (() => {
				// NoResultsView shows Model.NoResults; the wrapper shows it only while the list
				// has no cards.
				var footer = new ContentView {
					IsVisible = false,
					Content = new NoResultsView (0)
				};
				var trigger = new DataTrigger (typeof(ContentView)) {
					Binding = new Binding ("Cards.Count"),
					Value = 0
				};
				trigger.Setters.Add (IsVisibleProperty, true);
				footer.Triggers.Add (trigger);
				return footer;
			});

			grid.Children.Add (listView);

			Content = grid;
		}

		/// <summary>
		/// Picks the card view for each card view model. The templates are made once, as a list
		/// view expects the same template for the same kind of item.
		/// </summary>
		class CardTemplateSelector : DataTemplateSelector
		{
			Dictionary<Type, DataTemplate> templates = new Dictionary<Type, DataTemplate> {
				{ typeof(CardViewImageLeftModel), CreateTemplate<CardViewImageLeft> () },
				{ typeof(CardViewImageRightModel), CreateTemplate<CardViewImageRight> () },
				{ typeof(CardViewImageLeftSmallModel), CreateTemplate<CardViewImageLeftSmall> () },
				{ typeof(CardViewImageTopModel), CreateTemplate<CardViewImageTop> () },
				{ typeof(CardViewImageTopListModel), CreateTemplate<CardViewImageTopList> () },
				{ typeof(CardViewHorizontalListModel), CreateTemplate<CardViewHorizontalListView> () },
				{ typeof(CardViewUnitModel), CreateTemplate<CardViewUnit> () }
			};

			protected override DataTemplate OnSelectTemplate (object item, BindableObject container)
			{
				return templates [item.GetType ()];
			}

			static DataTemplate CreateTemplate<TView> () where TView : View, new()
			{
				return new DataTemplate (() => new CardViewCell { View = new TView () });
			}
		}

		class CardViewCell : ViewCell
		{
			/// <summary>
			/// CardListViewModel makes the card view models itself, not through ViewFactory, so
			/// nothing else tells a card it is shown: a remote card fetches its content here.
			/// </summary>
			protected override void OnBindingContextChanged ()
			{
				base.OnBindingContextChanged ();

				var card = BindingContext as ViewModel;
				if (card != null) {
					card.ViewLoaded ();
				}
			}
		}
	}
}
