/*
 * Acts as the Xamarin.Forms application object and also receives Branch session callbacks. Init
 * registers every page, view-descriptor and service pairing, and Create runs it, sets culture and
 * theme, shows the splash page and stores any push tag from launch. SetMainPage builds the
 * signed-in main page from the stay's "my_stay_view" path and then handles the stored push tag.
 * The lifecycle overrides keep _isInBackground and ApplicationState in step, and HandlePush and
 * Logout read them. A push that arrives while the app is not Active sets pushTag and
 * launchedFromPush, and OnResume or OnAndroidResume then rebuilds the main page, which handles
 * that tag.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using Splat;
using Core.Services;
using Glad.Api.Models;
using Xamarin.Forms;
using Xamarin;
using Core.Pages;
using Core.ViewModels;
using Core.Mvvm;
using Core.Data;
using Core.Resx;
using Refit;
using Akavache;
using Core.Helpers;
using Xamarin.Forms.Maps;
using BranchXamarinSDK;

namespace Core
{
    /// <summary>
    /// Create stores the single running App in Instance, and HandleException reaches the app
    /// through that static property.
    /// </summary>
    public class App : Application,IBranchSessionInterface
    {
        /// <summary>
        /// Set true by OnSleep and false by OnStart and the resume handlers; Logout resets the UI
        /// to the splash page only while this is false, unless it is forced.
        /// </summary>
        private bool _isInBackground;

        private ApplicationState _applicationState;

        private IConfig _config;

        private Size _screenSize;

        private float _scale;

        private IDevice _device;

        private MainNavigationPage _navigationPage;

        private Page _rootPage;

        private bool _isMyStayRoot;

        private LocationManager _location;
        /// <summary>
        /// Stops InitSessionComplete from acting twice; OnStart and OnSleep set it back to false,
        /// so each return to the foreground can handle one more link.
        /// </summary>
        private bool _branchSessionComplete;

        private string _email;

        private DateTime? _checkin;

        /// <summary>
        /// Holds a push tag from launch or from a push received in the background, for SetMainPage
        /// to act on after it builds the main page.
        /// </summary>
        private string _pushTag;

        /// <summary>
        /// Set when a push arrives while the app is not Active; a resume handler then rebuilds the
        /// main page once and clears it.
        /// </summary>
        private bool _launchedFromPush;

        public App()
        {
        }

        /// <summary>
        /// Assigned in Create before the theme, identity context and splash page are set up.
        /// </summary>
        public static App Instance { get; set; }

        public ApplicationState ApplicationState
        {
            get{ return _applicationState; }
            set{
                
                // Assigning the same value returns early, so PropertyChanged fires only on a real
                // change; every property below follows this pattern.
                if (_applicationState == value){
                    return;
                }
                _applicationState = value;
    
                           
                OnPropertyChanged("ApplicationState");
            }
        }

        public IConfig Config
        {
            get{ return _config; }
            set{

                if (_config == value){
                    return;
                }
                _config = value;

                OnPropertyChanged("Config");
            }
        }

        public Size ScreenSize
        {
            get{ return _screenSize; }
            set{

                if (_screenSize == value){
                    return;
                }
                _screenSize = value;

                OnPropertyChanged("ScreenSize");
            }
        }

        public float Scale
        {
            get{ return _scale; }
            set{

                if (_scale == value){
                    return;
                }
                _scale = value;

                OnPropertyChanged("Scale");
            }
        }

        public IDevice Device
        {
            get{ return _device; }
            set{

                if (_device == value){
                    return;
                }
                _device = value;

                OnPropertyChanged("Device");
            }
        }

        public MainNavigationPage NavigationPage
        {
            get{ return _navigationPage; }
            set{
                
                if (_navigationPage == value){
                    return;
                }
                // The page being replaced is cleaned up before the field moves on; setting the
                // same instance again returns above, so the live page is never cleaned up.
                if(_navigationPage != null){
                    _navigationPage.Cleanup();
                }
                _navigationPage = value;
    
                           
                OnPropertyChanged("NavigationPage");
            }
        }


        public Page RootPage
        {
            get{ return _rootPage; }
            set{

                if (_rootPage == value){
                    return;
                }
                _rootPage = value;

                OnPropertyChanged("RootPage");
            }
        }
        public bool IsMyStayRoot
        {
            get{ return _isMyStayRoot; }
            set{

                if (_isMyStayRoot == value){
                    return;
                }
                _isMyStayRoot = value;

                OnPropertyChanged("IsMyStayRoot");
            }
        }

        public LocationManager Location
        {
            get{ return _location; }
            set{

                if (_location == value){
                    return;
                }
                _location = value;

                OnPropertyChanged("Location");
            }
        }



        /// <summary>
        /// Every page and view type must be registered here with its view model and descriptor
        /// before ViewFactory or ViewDescriptorFactory can build it; Create calls this first.
        /// </summary>
        public static void Init()
        {
            ViewFactory.RegisterPage<LoadingPage, LoadingViewModel>();
            ViewFactory.RegisterPage<TestPage, TestViewModel>();
            ViewFactory.RegisterPage<ViewPage ,ViewPageViewModel>();
            ViewFactory.RegisterPage<SplashPage, SplashViewModel>();
            ViewFactory.RegisterPage<LoginPage, LoginViewModel>();
            ViewFactory.RegisterPage<MainPage,MainViewModel>();
            ViewFactory.RegisterPage<WebPage, WebViewModel>();
            ViewFactory.RegisterPage<ImageGalleryPage,ImageGalleryViewModel>();
            ViewFactory.RegisterPage<SearchPage,SearchViewModel>();
            ViewFactory.RegisterPage<GuestBookEntryPage,GuestBookEntryViewModel>();
            ViewFactory.RegisterPage<InvitedGuestEntryPage,InvitedGuestEntryViewModel>();
            ViewFactory.RegisterPage<InvitedGuestSelectFromContactsPage,InvitedGuestsSelectFromContactsViewModel>();
            ViewFactory.RegisterPage<AreaSelectorPage, AreaSelectorViewModel>();

            ViewDescriptorFactory.RegisterView<Views.WalkthroughView, WalkthroughViewDescriptor, ViewModels.WalkthroughViewModel>();
            ViewDescriptorFactory.RegisterView<Views.TabView, TabViewDescriptor, ViewModels.TabViewModel>();
            ViewDescriptorFactory.RegisterView<Views.SimpleListView, ListViewDescriptor, ViewModels.SimpleListViewModel>();
            ViewDescriptorFactory.RegisterView<Views.GroupListView, GroupListViewDescriptor, ViewModels.GroupListViewModel>();
            ViewDescriptorFactory.RegisterView<Views.ImageListView, ImageListViewDescriptor, ViewModels.ImageListViewModel>();
            ViewDescriptorFactory.RegisterView<Views.SectionListView, SectionViewListDescriptor, ViewModels.SectionListViewModel>();
            ViewDescriptorFactory.RegisterView<Views.MessageListView, MessagesListViewDescriptor, ViewModels.MessageListViewModel>();
            ViewDescriptorFactory.RegisterView<Views.MessageDetailView, MessageDetailViewDescriptor, ViewModels.MessageDetailViewModel>();
            ViewDescriptorFactory.RegisterView<Views.GalleryView, GalleryViewDescriptor, ViewModels.GalleryViewModel>();
            ViewDescriptorFactory.RegisterView<Views.GroupGalleryView, GroupGalleryViewDescriptor, ViewModels.GroupGalleryViewModel>();
            ViewDescriptorFactory.RegisterView<Views.MapView, MapViewDescriptor, ViewModels.MapViewModel>();          
            ViewDescriptorFactory.RegisterView<Views.WeatherView, WeatherViewDescriptor, ViewModels.WeatherViewModel>();          
            ViewDescriptorFactory.RegisterView<Views.WebContentView, WebViewDescriptor, ViewModels.WebViewModel>();          
            ViewDescriptorFactory.RegisterView<Views.GuestBookListView, GuestBookListViewDescriptor, ViewModels.GuestBookListViewModel>();          
            ViewDescriptorFactory.RegisterView<Views.GuestBookEntryView, GuestBookEditViewDescriptor, ViewModels.GuestBookEntryViewModel>();
            ViewDescriptorFactory.RegisterView<Views.InvitedGuestsListView, InvitedGuestsListViewDescriptor, ViewModels.InvitedGuestsListViewModel>();
            ViewDescriptorFactory.RegisterView<Views.CardListView, CardListViewDescriptor, ViewModels.CardListViewModel>();
            ViewDescriptorFactory.RegisterView<Views.CardViewImageTop, CardViewImageTopFragmentDescriptor, ViewModels.CardViewImageTopModel>();
            ViewDescriptorFactory.RegisterView<Views.CardViewImageLeft, CardViewImageLeftFragmentDescriptor, ViewModels.CardViewImageLeftModel>();
            ViewDescriptorFactory.RegisterView<Views.CardViewImageRight, CardViewImageRightFragmentDescriptor, ViewModels.CardViewImageRightModel>();
            ViewDescriptorFactory.RegisterView<Views.CardViewImageTopList, CardViewImageTopListFragmentDescriptor, ViewModels.CardViewImageTopListModel>();
            ViewDescriptorFactory.RegisterView<Views.CardViewHorizontalListView, CardViewHorizontalListFragmentDescriptor, ViewModels.CardViewHorizontalListModel>();
            ViewDescriptorFactory.RegisterView<Views.CardViewImageLeftSmall, CardViewImageLeftSmallFragmentDescriptor, ViewModels.CardViewImageLeftSmallModel>();
            ViewDescriptorFactory.RegisterView<Views.CardViewUnit, CardViewUnitFragmentDescriptor, ViewModels.CardViewUnitModel>();  
            ViewDescriptorFactory.RegisterView<Views.SectionViewListSectionView, SectionViewListSectionFragmentDescriptor, ViewModels.SectionViewListSectionViewModel>();
            ViewDescriptorFactory.RegisterView<Views.SectionViewActionBarView, SectionViewActionBarFragmentDescriptor, ViewModels.SectionViewActionBarViewModel>();
            ViewDescriptorFactory.RegisterView<Views.SectionViewAddressView, SectionViewAddressFragmentDescriptor, ViewModels.SectionViewAddressViewModel>();
            ViewDescriptorFactory.RegisterView<Views.SectionViewImageView, SectionViewImageFragmentDescriptor, ViewModels.SectionViewImageViewModel>();
            ViewDescriptorFactory.RegisterView<Views.SectionViewReviewView, SectionViewReviewFragmentDescriptor, ViewModels.SectionViewReviewViewModel>();
            ViewDescriptorFactory.RegisterView<Views.SectionViewTitleView, SectionViewTitleFragmentDescriptor, ViewModels.SectionViewTitleViewModel>();          
            ViewDescriptorFactory.RegisterView<Views.SectionViewTextBlockView, SectionViewTextBlockFragmentDescriptor, ViewModels.SectionViewTextBlockViewModel>();          
            ViewDescriptorFactory.RegisterView<Views.SectionViewActionListView, SectionViewActionListFragmentDescriptor, ViewModels.SectionViewActionListViewModel>();          
            ViewDescriptorFactory.RegisterView<Views.SectionViewMapView, SectionViewMapViewFragmentDescriptor, ViewModels.SectionViewMapViewModel>();
            ViewDescriptorFactory.RegisterView<Views.SuggestionReviewView, SuggestionReviewViewDescriptor, ViewModels.SuggestionReviewViewModel>();

            

            // Each registration takes a factory lambda, so Splat runs it on every resolve and
            // hands out a new instance each time.
            Locator.CurrentMutable.Register(() => new CacheService(), typeof(ICacheService));
            Locator.CurrentMutable.Register(() => new ApiServiceClient(), typeof(IApiServiceClient));
            // RestService.For<IApiService> then returns the hand-written AutoGeneratedIApiService.
            RestService.RegisterGeneratedFactory<IApiService>((client, builder) => new AutoGeneratedIApiService(client, builder));


            // Akavache uses this name for the storage that backs its BlobCache caches.
            BlobCache.ApplicationName = "Glad";
        }
        /// <summary>
        /// Order matters: registrations and culture come before any page or string is built, and
        /// Instance is set before the splash page is made.
        /// </summary>
        public static App Create(IConfig config, Size screenSize, string tag = null)
        {
            Init();
            // The device's culture comes from the platform ILocalize service, so every resource
            // string after this point is localized.
            Strings.Culture = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();

            var app = new App
            {
                Config = config,
                ScreenSize = screenSize,
                Location = new LocationManager()
            };

            // The current application's resource dictionary is swapped for an empty one before
            // Theme.Set applies the configured theme and overrides.
            Application.Current.Resources = new ResourceDictionary();

            Instance = app;
            Theme.Set(config.Theme, config.ThemeOverrides);
            IdentityContext.Create();

            // The configured app icon name is passed as the Insights identity, with no traits, and
            // Save is then called.
            Insights.Identify(app.Config.AppIconName, (IDictionary<string, string>)null);
            Insights.Save();

            app.SetSplashPage();

            app.Device = DependencyService.Get<IDevice>();

            app.ApplicationState = ApplicationState.Active;
            // The tag is only stored here; SetMainPage acts on it once a signed-in main page
            // exists.
            app.pushTag = tag;
            return app;
        }

        /// <summary>
        /// The two flags are copied onto the splash view model; assigning NavigationPage also
        /// cleans up the previous navigation page.
        /// </summary>
        public void SetSplashPage(bool showLogin = false, bool showExplore = false)
        {
            var splashPage = ViewFactory.CreatePage<SplashViewModel>((vm, p) =>
            {
                vm.ShowLogin = showLogin;
                vm.ShowExplore = showExplore;
            }, true, false);

            NavigationPage = new MainNavigationPage(splashPage);
            MainPage = NavigationPage;
        }

        /// <summary>
        /// For a signed-in user, the stay is fetched, its "my_stay_view" path becomes a refreshing
        /// view page at index 0, and MainViewModel finishes loading before it becomes the binding
        /// context. Any failure, API or not, goes to HandleException, so a 401 logs the user out.
        /// </summary>
        public async Task SetMainPage()
        {
            if (IdentityContext.Current.IsAuthenticated)
            {
                try{
                    var myStay = await IdentityContext.Current.GetMyStay();


                    var path = myStay.GetPathResource("my_stay_view");

                    var myStayPage = CreateViewPage(path, "", null, null, true, 0);

                    var mainViewModel = new MainViewModel();

                    await mainViewModel.LoadAsync();


                    var mainPage = new MainPage(myStayPage, true);

                    mainPage.BindingContext = mainViewModel;
                    this.MainPage = mainPage;

                    // launchedApp is true here, but HandlePush does not read it.
                    if (pushTag.HasValue())
                    {
                        HandlePush(pushTag, true);
                    }
                }
                catch (ApiException ex)
                {
                   HandleException(ex);
                }
                catch (Exception ex)
                {
                   HandleException(ex);
                }

            }
            else{

                // A user who is not signed in gets a bare splash page, not wrapped in a
                // MainNavigationPage, and NavigationPage keeps its old value.
                MainPage = ViewFactory.CreatePage<SplashViewModel>();

            }

        }

        public async Task SetAreaSelectorPage(){

            // Task.Delay(0) returns a task that has already completed, so the await does not yield
            // and the page is set on the calling thread.
            await Task.Delay(0);
            MainPage = ViewFactory.CreatePage<AreaSelectorViewModel>();

        }   
        /// <summary>
        /// Unlike the other SetMainPage overload, this one wraps the page in a new navigation page,
        /// so the old one is cleaned up.
        /// </summary>
        public void SetMainPage<TViewModel>() where TViewModel: ViewModel
        {
            var page = ViewFactory.CreatePage<TViewModel>();
            NavigationPage = new MainNavigationPage(page);
            MainPage = NavigationPage;
        }


        /// <summary>
        /// Only runs for a guest who is not signed in or is exploring; the login page opens as a
        /// modal whose username and check-in date are already filled in.
        /// </summary>
        public void ShowLogin(string email, DateTime checkin)
        {
            if (!IdentityContext.Current.IsAuthenticated || IdentityContext.Current.IsExplore){
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>{
                    var loginPage = ViewFactory.CreatePage<LoginViewModel>((vm, p) =>{
                        vm.Model.Username = email;
                        vm.Model.CheckInDate = checkin;

                    }, false, true);

                    var loginNavPage = new MainNavigationPage(loginPage);

                    // If more than one modal is open, the top one is popped first. A stack of 2
                    // drops to 1 and the push makes it 2 again; a stack of 1 simply grows to 2.
                    if(NavigationPage.Navigation.ModalStack.Count>1)
                    {
                        await NavigationPage.Navigation.PopModalAsync();
                    }

                    await NavigationPage.Navigation.PushModalAsync(loginNavPage);
                });
            }
        }

        /// <summary>
        /// Identity is cleared and push unregistered on every call; the splash page is shown only
        /// when the app is in the foreground or force is set.
        /// </summary>
        public void Logout(bool showLogin = false, bool showExplore = false, bool force = false)
        {
            IdentityContext.Current.Clear();
            DependencyService.Get<IPushService>().Unregister();

            if (!_isInBackground || force){
                SetSplashPage(showLogin, showExplore);
            }
        }

        /// <summary>
        /// The initializer sets every property on the view model first and then starts LoadAsync
        /// with selectedIndex on the thread pool through Task.Run.
        /// </summary>
        public Page CreateViewPage(string path, string title, ViewFragmentDescriptor view, string filterGroupId = null, bool isRefreshing = false, int? selectedIndex = null)
        {
            return ViewFactory.CreatePage<ViewPageViewModel>(async (vm, p) =>
            {
                vm.Title = title;
                vm.Path = path;
                vm.ViewFragmentDescriptor = view;
                vm.FilterGroupId = filterGroupId;
                vm.IsRefreshing = isRefreshing;

                await Task.Run(() => {return vm.LoadAsync(selectedIndex);});
            }, false, false);
        }

        public Page CreateWebPage(string path, string title)
        {
            // A web page has no path; the URL is carried in the WebViewDescriptor instead.
            return CreateViewPage(null, title, new WebViewDescriptor() { Url =  path} );
        }

        public async Task PushWebPageAsync(string path, string title)
        {
            await PushPageAsync(CreateWebPage(path, title));
        }

        public async Task PushViewPageAsync(string path, string title, ViewFragmentDescriptor view)
        {
            await PushPageAsync(CreateViewPage(path, title, view));
        }


        /// <summary>
        /// The push is posted to the main thread and not awaited, so the returned task completes
        /// once the push is queued, not when the page is shown.
        /// </summary>
        public async Task PushPageAsync(Page page)
        {
            await Task.Delay(0);

            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>{
                await NavigationPage.Navigation.PushAsync(page);
            });
        }


        public async Task DisplayNoNetworkAlert()
        {


                // Title and message are fixed English text; only the button label comes from
                // Strings.
                await MainPage.DisplayAlert("No Network", "You must be connected to the internet", Strings.Ok);

        }

        /// <summary>
        /// Runs func on the main thread and passes its result, or its exception, to the returned
        /// task, so the caller gets it at the await.
        /// </summary>
        public static async Task<T> BeginInvokeOnMainThreadAsync<T>(Func<T> func)
        {
            var tcs = new TaskCompletionSource<T>();
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>{
                try{
                    tcs.SetResult(func());
                }
                catch (Exception ex)
                {
                    // Setting the exception on the task completion source
                    // can lead to more deterministic and plesaing debug
                    // exeriences.
                    tcs.SetException(ex);
                }
            });
            return await tcs.Task;
        }


        /// <summary>
        /// A 401 logs out on the main thread with default arguments, so in the background only the
        /// identity is cleared. A 500 and any non-API exception are logged at Error severity. Other
        /// API status codes, such as 404, are neither logged nor acted on.
        /// </summary>
        public void HandleException(Exception ex)
        {
            if (ex is ApiException){
                var apiException = ex as ApiException;
                if (apiException.StatusCode == System.Net.HttpStatusCode.Unauthorized){
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>{
                        Instance.Logout();
                    });
                }
                else if(apiException.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                {
                    Logger.Error(ex, Insights.Severity.Error);   
                }
            }
            else{
                Logger.Error(ex, Insights.Severity.Error);
            }
        }

        /// <summary>
        /// Does nothing when no user is signed in; errors go to HandleException rather than being
        /// thrown, so the resume handlers that await it carry on.
        /// </summary>
        private async Task LoadMyStay(bool refresh = false)
        {
            try
            {
                if (IdentityContext.Current.IsAuthenticated)
                {
                    await IdentityContext.Current.GetMyStay(refresh);
                }
            }

            catch (Exception ex)
            {
                HandleException(ex);
            }
        }


        /// <summary>
        /// A fresh start clears the deep-link guard and the background flag, then restarts
        /// analytics.
        /// </summary>
        protected override void OnStart ()
        {
            _branchSessionComplete = false;
            _isInBackground = false;
            ApplicationState = ApplicationState.Active;
            AnalyticsHelper.Start();
        }

        protected override void OnSleep ()
        {
            // Resetting the guard here lets the next foreground session handle a new Branch link.
            _branchSessionComplete = false;
            _isInBackground = true;
            ApplicationState = ApplicationState.Background;
            AnalyticsHelper.Stop();
        }


        protected override async void OnResume()
        {
            // Only iOS sets the foreground state and refreshes the stay here; Android does this in
            // OnAndroidResume.
            if (Xamarin.Forms.Device.OS == TargetPlatform.iOS)
            {
                _isInBackground = false;
                ApplicationState = ApplicationState.Active;
                await LoadMyStay(true);
            }

            // On Android, OnSleep left ApplicationState at Background, so this branch runs only if
            // OnAndroidResume has already run. The flag is cleared before the awaits, so a resume
            // that overlaps this one finds it false and skips the rebuild.
            if (launchedFromPush &&  ApplicationState == ApplicationState.Active){
                launchedFromPush = false;
                await Task.Delay(10);
                await SetMainPage();
            }
            AnalyticsHelper.Start();
        }

        /// <summary>
        /// Called from outside this class; it always sets the foreground state and refreshes the
        /// stay, then rebuilds the main page once if a push was deferred.
        /// </summary>
        public async void OnAndroidResume()
        {
            _isInBackground = false;
            ApplicationState = ApplicationState.Active;
            await LoadMyStay(true);

            if (launchedFromPush &&  ApplicationState == ApplicationState.Active){
                launchedFromPush = false;
                await Task.Delay(10);
                await SetMainPage();
            }

        }


        /// <summary>
        /// Branch session callback. Data without a "path" key leaves the guard unset, so a later
        /// callback can still act; any path sets the guard, but only "login" does anything.
        /// </summary>
        public void InitSessionComplete(Dictionary<string,object> data){
            if(_branchSessionComplete)
            {
                return;
            }

            if(data.ContainsKey("path"))
            {
                _branchSessionComplete = true;

                var path  = data["path"].ToString();

                // The match ignores case: "LOGIN" qualifies. For {"path":"login"} with no other
                // keys, email is empty and checkin is today's date at midnight.
                if(path.Equals("login",StringComparison.OrdinalIgnoreCase))
                {
                    var email = data.GetStringOrDefault("email",string.Empty);
                    var checkin = data.GetDateTimeOrDefault("checkin", DateTime.Now.Date);
                    // Stored on the app and handed to the login page, which ShowLogin opens only
                    // for a guest who is not signed in or is exploring.
                    Email = email;
                    Checkin = checkin;
                    ShowLogin(email, checkin);
                }
            }
        }
        /// <summary>
        /// Required by IBranchSessionInterface; session close and session errors are ignored.
        /// </summary>
        public void CloseSessionComplete(){
        }
        public void SessionRequestError(BranchError error){

        }

        /// <summary>
        /// string.Equals copes with null on either side, so clearing an unset email raises no
        /// change.
        /// </summary>
        public string Email{
            get
            {
                return _email;
            }
            set{

                if (string.Equals(_email,value)){
                    return;
                }
                _email = value;

                OnPropertyChanged ("Email");
            }
        }

        /// <summary>
        /// Stays null until a Branch login link supplies a check-in date.
        /// </summary>
        public DateTime? Checkin{
            get
            {
                return _checkin;
            }
            set{

                if (_checkin == value){
                    return;
                }
                _checkin = value;

                OnPropertyChanged ("Checkin");
            }
        }

        /// <summary>
        /// Set by Create and by HandlePush while the app is not Active; SetMainPage reads it.
        /// </summary>
        private string pushTag{
            get
            {
                return _pushTag;
            }
            set{

                if (string.Equals(_pushTag,value)){
                    return;
                }
                _pushTag = value;

                OnPropertyChanged ("pushTag");
            }
        }

        /// <summary>
        /// Read and cleared by OnResume and OnAndroidResume.
        /// </summary>
        private bool launchedFromPush{
            get
            {
                return _launchedFromPush;
            }
            set{

                if (_launchedFromPush == value){
                    return;
                }
                _launchedFromPush = value;

                OnPropertyChanged ("launchedFromPush");
            }
        }



        /// <summary>
        /// Only the "messagecenter" tag is acted on; launchedApp is not read here. The stay is
        /// reloaded to find the message view path; a failed reload goes to HandleException.
        /// </summary>
        public async void HandlePush(string tag,bool launchedApp)
        {
            // string.Equals here is ordinal and case-sensitive, so "MessageCenter" is ignored.
            if (tag.HasValue() && tag.Equals("messagecenter")  && IdentityContext.Current != null)
            {
                try{
                    // refresh is true, so the stay is fetched again before the message view path
                    // and title are read.
                    var myStay = await IdentityContext.Current.GetMyStay(true);

                    var path = myStay.GetPathResource("my_message_view");

                    var messageTitle = myStay.GetResource("messages");

                    var client = new ApiServiceClient();
                    // The cached view for the message path is removed before a page for that path
                    // is created.
                    client.RemoveCachedView(path);

                    // While backgrounded nothing is pushed: the tag is kept and the resume rebuilds the
                    // main page, whose SetMainPage then handles it.
                    if (ApplicationState == ApplicationState.Active)
                    {

                        Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>{
                            // If the top page of the stack already shows a message list, nothing
                            // is pushed; otherwise, including when the top page is not a ViewPage
                            // at all, the message page is pushed without animation.
                            var page = NavigationPage.Navigation.NavigationStack.Last() as ViewPage;
                            if (page?.ViewDescriptor as MessagesListViewDescriptor == null){
                                await NavigationPage.Navigation.PushAsync(CreateViewPage(path, messageTitle, null),false);
                            }
                        });

                    }
                    else
                    {
                        pushTag = tag;
                        launchedFromPush = true;
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
            }

        }
    }
}
