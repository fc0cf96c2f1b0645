/*
 * Builds the side menu and its header for the main page from the MyStay record that
 * IdentityContext supplies. LoadAsync must run before MenuItems and MenuHeaderModel hold anything;
 * each call replaces the item collection and the header instead of appending to them. Which
 * entries appear depends on the sign-in state, explore mode, flags on MyStay and any custom items
 * it carries. The header greeting follows the device's local hour, and weather details are added
 * when they are present. SignOutCommand opens a modal login while exploring and otherwise asks for
 * confirmation before logging out, and SwitchAreaCommand logs out straight into explore mode.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Core.Models;
using Core.Pages;
using Xamarin.Forms;
using Glad.Api.Models;
using System.Threading.Tasks;

namespace Core.ViewModels
{
	public class MainViewModel : ViewModel
    {
        /// <summary>
        /// Set by LoadAsync and read throughout it; it stays null until the first load completes.
        /// </summary>
        MyStay myStay;
        Xamarin.Forms.Command _SignOutCommand;
        Xamarin.Forms.Command _SwitchAreaCommand;
        ObservableCollection<Core.Models.MenuItemModel> _MenuItems;
        Core.Models.MenuHeaderModel _MenuHeaderModel;

        public MainViewModel ()
		{
        }

        public async Task LoadAsync ()
        {
            // A fresh collection is assigned before the await, so reloading never duplicates
            // entries and bound views see the new, empty list right away.
            this.MenuItems = new ObservableCollection<Core.Models.MenuItemModel>();

            this.myStay = await IdentityContext.Current.GetMyStay(false);

            // Without a stay the splash page is shown and loading stops, so the menu stays empty
            // and the header keeps whatever it held before.
            if (this.myStay == null)
            {
                App.Instance.SetSplashPage(false, false);
                return;
            }

            var isAuthenticated = IdentityContext.Current.IsAuthenticated;
            var isExplore = IdentityContext.Current.IsExplore;

            // A signed-in guest who is not exploring gets the my-stay, review, favorites and
            // optional highlights entries; every other case gets one home entry named after the
            // property manager.
            if (isAuthenticated && !isExplore)
            {
                this.MenuItems.Add(new Core.Models.MenuItemModel()
                {
                    Icon = "key".ToIcon(),
                    IconSource = "icons",
                    Title = myStay.GetResource("my_stay"),
                    PathTitle = myStay.GetResource("my_stay"),
                    Path = myStay.GetPathResource("my_stay_view"),
                    IsMyStay = true
                });

                //GuestReviews
                var guestReviewTitle = myStay.GetResource("guest_review");

                // The menu title depends on the guestbook status, for example "leave_a_review"
                // when signing is allowed, while the PathTitle below always uses "guest_review".
                switch (myStay.CurrentGuestBookStatus)
                {
                    case GuestBookStatusEnum.AllowSigning:
                        guestReviewTitle = myStay.GetResource("leave_a_review");
                        break;
                    case GuestBookStatusEnum.AlreadySignedEditAllowed:
                        guestReviewTitle = myStay.GetResource("edit_your_review");
                        break;
                    default:
                        guestReviewTitle = myStay.GetResource("guest_review");
                        break;
                }
                    

                // The count comes through null-conditional access, so it is null when Counts is
                // missing.
                this.MenuItems.Add(new Core.Models.MenuItemModel(myStay?.Counts?.GuestReviews)
                    {
                        Icon = FontAwesome.Book,
                        Title = guestReviewTitle,
                        Path = myStay.GetPathResource("glad_guestbook_list"),
                        PathTitle = myStay.GetResource("guest_review"),
                    });
                
                //Favorites
                this.MenuItems.Add(new Core.Models.MenuItemModel(myStay?.Counts?.Favorites)
                    {
                        Icon = FontAwesome.Heart,
                        Title = myStay.GetResource("favorites"),
                        Path = myStay.GetPathResource("favorites_view"),
                        PathTitle = myStay.GetResource("favorites"),
                    });

                if (myStay.ShowHighLights)
                {
                    //Highlights
                    this.MenuItems.Add(new Core.Models.MenuItemModel()
                        {
                            Icon = FontAwesome.Folder,
                            Title = myStay.GetResource("highlights"),
                            PathTitle = myStay.GetResource("highlights"),
                            Path = myStay.GetPathResource("custom_content_all_view")
                        });
                }
            }
            else
            {
                // This branch reads PropertyManager.Name without a null check, so it expects a
                // property manager on every stay.
                this.MenuItems.Add(new Core.Models.MenuItemModel()
                {
                    Icon = FontAwesome.Home,
                    Title = myStay.PropertyManager.Name,
                    PathTitle = myStay.PropertyManager.Name,
                    Path = myStay.GetPathResource("my_stay_view")
                });

            }

            //LocalSuggestions
            if (!myStay.HideLocalSuggestionsContent)
            {
                this.MenuItems.Add(new Core.Models.MenuItemModel()
                    {
                        Icon = FontAwesome.MapMarker,
                        Title = myStay.GetResource("local_suggestions"),
                        PathTitle = myStay.GetResource("local_suggestions"),
                        Path = myStay.GetPathResource("local_suggestions_view"),
                        ShowBorder = true
                    });
            }



            //ContactUs
            this.MenuItems.Add(new Core.Models.MenuItemModel()
                {
                    Icon = FontAwesome.Phone,
                    Title = myStay.GetResource("contact"),
                    Path = myStay.GetPathResource("contact_us_view")
                });

            //Our Rentals
            if (!myStay.HideOurRentals)
            {
                this.MenuItems.Add(new Core.Models.MenuItemModel()
                    {
                        Icon = "hotel".ToIcon(),
                        IconSource = "icons",
                        Title = myStay.GetResource("our_rentals"),
                        Path = myStay.GetPathResource("pm_rentals_view"),
                        PathTitle = myStay.PropertyManager.Name
                    });
            }


            //SignOut / SignIn
            if (isAuthenticated && !isExplore)
            { 
                // The sign-out and sign-in entries bind the same command; what it does is decided
                // by IsExplore when it runs, not by which entry was tapped.
                this.MenuItems.Add(new Core.Models.MenuItemModel()
                    {
                        Icon = FontAwesome.Lock,
                        Title = myStay.GetResource("sign_out"),
                        Command = this.SignOutCommand,
                        CloseMenu = false,
                        ShowBorder = myStay.ShowAppFeedBackOnMenu
                    });
            }
            else
            {
                this.MenuItems.Add(new Core.Models.MenuItemModel()
                    {
                        Icon = FontAwesome.Lock,
                        Title = myStay.GetResource("please_sign_in"),
                        Command = this.SignOutCommand,
                        CommandParameter = true,
                        CloseMenu = false,
                        ShowBorder = myStay.ShowAppFeedBackOnMenu
                    });
            }
            

            //Add custom menu items
            if (this.myStay.MenuItems != null && this.myStay.MenuItems.Count() > 0)
            {
                foreach (var item in this.myStay.MenuItems)
                { 
                    // Only the icon, icon source, title, path and border are copied over, so
                    // custom entries get no PathTitle or Command.
                    this.MenuItems.Add(new Core.Models.MenuItemModel()
                        {
                            Icon = item.Icon.ToIcon(),
                            IconSource = item.IconSource,
                            Title = item.Title,
                            Path = item.Path,
                            ShowBorder = item.ShowBorder
                        });
                }
            }

            //App Feedback
            if (myStay.ShowAppFeedBackOnMenu)
            {
                // The feedback entry is flagged as web content, and its path is the form URL
                // itself rather than a path resource.
                this.MenuItems.Add(new Core.Models.MenuItemModel()
                    {
                        Icon = myStay.AppFeedBackIcon,
                        Title = myStay.AppFeedBackTitle,
                        IsWeb = true,
                        Path = myStay.AppFeedBackFormUrl,
                        PathTitle = myStay.AppFeedBackTitle
                    });
            }

            // Every branch below overwrites this initial value. Hours 5 to 11 give morning, 12 to
            // 17 give afternoon (so 17:59 still counts as afternoon), and 18 to 4 give evening;
            // for example, hour 3 falls through to evening.
            var greetingKey = "good_morning";
            var hour = DateTime.Now.Hour;

            if(hour >= 5 && hour < 12)
            {
                greetingKey = "good_morning";
            }
            else if(hour >= 12 && hour <= 17)
            {
                greetingKey = "good_afternoon";
            }
            else
            {
                greetingKey = "good_evening";
            }

            // The fixed background image is kept unless the weather data supplies its own.
            this.MenuHeaderModel = new Core.Models.MenuHeaderModel()
            {
                Title = myStay.GetResource(greetingKey),
                BackgroundImage = "https://images.example/images/weather-clear-day.jpg",
            };

            // The subtitle, weather and location are filled only when weather, guest and rental
            // are all present; otherwise the header shows just the greeting and the default image.
            if (myStay.Weather != null && myStay.Guest != null && myStay.Rental != null)
            {
                this.MenuHeaderModel.SubTitle = myStay.Guest.First + " " + myStay.Guest.Last;

                if (myStay.Weather.Currently != null)
                    this.MenuHeaderModel.WeatherIcon = myStay.Weather.Currently.Icon;

                if (myStay.Weather.Currently != null)
                    this.MenuHeaderModel.Temperature = string.Format("{0}°", Convert.ToInt32(myStay.Weather.Currently.Temperature).ToString());

                // Rental.Location is read without a null check, so a rental is expected to carry a
                // location.
                this.MenuHeaderModel.Location = string.Format("{0}, {1}", myStay.Rental.Location.City, myStay.Rental.Location.Region);

                if (myStay.Weather.BackgroundImage.HasValue())
                    this.MenuHeaderModel.BackgroundImage = myStay.Weather.BackgroundImage;
            }

            // This is set whether or not the weather block ran.
            this.MenuHeaderModel.AllowAreaSelecting = myStay.AllowAreaSelecting;
        }

        public Xamarin.Forms.Command SignOutCommand
        {
            get {
                // The command is created on first access and cached, so every binding shares one
                // instance that wraps the async sign-out flow.
                return _SignOutCommand ?? (_SignOutCommand = new Xamarin.Forms.Command (async () => await ExecuteSignOutCommand()));
            }
        }

        public async Task ExecuteSignOutCommand()
        {
            var isExplore = IdentityContext.Current.IsExplore;

            // In explore mode the login page is pushed modally inside its own navigation page, and
            // no confirmation is asked.
            if (isExplore)
            {
                //Display LoginPage
                Xamarin.Forms.Page loginPage = ViewFactory.CreatePage<LoginViewModel>();

                var navPage = new MainNavigationPage(loginPage);
                await App.Instance.MainPage.Navigation.PushModalAsync(navPage);

            }
            else
            {
                //Already signed in - display sign out option
                var result = await DisplayActionSheet(Resx.Strings.ConfirmSignOutTitle, Resx.Strings.Cancel, Resx.Strings.SignOut);

                // Dismissing the sheet or choosing Cancel yields null or some other string, and
                // both return without logging out.
                if (result == null || result.Equals(Resx.Strings.SignOut) != true)
                    return;

                App.Instance.Logout (showLogin: true);
            }

        }

        public Xamarin.Forms.Command SwitchAreaCommand
        {
            get {
                // Created lazily and cached like SignOutCommand.
                return _SwitchAreaCommand ?? (_SwitchAreaCommand = new Xamarin.Forms.Command (() => ExecuteSwitchAreaCommand()));
            }
        }

        public void ExecuteSwitchAreaCommand()
        {
            App.Instance.Logout (showExplore: true);
        }

        public ObservableCollection <Core.Models.MenuItemModel> MenuItems
        {
            get 
            { 
                return _MenuItems;
            }
            set 
            { 
                // Assigning the same instance again returns early; otherwise SetProperty stores it
                // and raises PropertyChanged under the explicit name.
                if (_MenuItems == value) 
                    return;

                SetProperty (ref _MenuItems, value, "MenuItems");
            }
        }

        public Core.Models.MenuHeaderModel MenuHeaderModel
        {
            get 
            { 
                return _MenuHeaderModel;
            }
            set 
            { 
                if (_MenuHeaderModel == value) 
                    return;

                SetProperty (ref _MenuHeaderModel, value, "MenuHeaderModel");
            }
        }
    }
}
