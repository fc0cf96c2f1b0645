/*
 * A card view model whose content can come from the API: when its descriptor is a remote
 * CardViewFragmentDescriptor, the real descriptor is fetched from RemotePath and replaces the
 * current one. ViewLoaded fetches once per instance, guarded by IsRemoteLoaded, while
 * CheckForRemoteReload fetches again on every refresh. Both go through SetRemoteViewContent, which
 * finishes with the OnRemoteLoaded hook for subclasses.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Reactive.Threading.Tasks;
using Akavache;
using Core.Data;
using Core.Helpers;
using Core.Messages;
using Glad.Api.Models;
using Xamarin.Forms;
using Core.Pages;
using Plugin.Geolocator.Abstractions;
using Core.Services;
using Glad.Api.Models.Pagination;

namespace Core.ViewModels
{
    public class CardViewModel<T> : ViewModel<T> where T : ViewFragmentDescriptor
    {
        private bool _IsRemoteLoaded;

        public CardViewModel()
        {
        }

        public async override void ViewLoaded()
        {
            base.ViewLoaded();
            var cardViewFragment = ViewFragmentDescriptor as CardViewFragmentDescriptor;
            // The descriptor must be a CardViewFragmentDescriptor here. The flag is set before the
            // await so that a second ViewLoaded during the fetch does not start another request.
            if (cardViewFragment.IsRemote && !IsRemoteLoaded) {
                IsRemoteLoaded = true;
                IsBusy = true;
                await SetRemoteViewContent(cardViewFragment);
            }
        }

        private async Task<bool> SetRemoteViewContent(CardViewFragmentDescriptor cardViewFragment)
        {
            try {
                var client = new ApiServiceClient();
                // ConfigureAwait(true) resumes on the captured context, so the property changes
                // below are raised there.
                var viewFragmentDescriptor = await client.GetViewAsync(cardViewFragment.RemotePath, true).ConfigureAwait(true);

                IsBusy = false;
                ViewFragmentDescriptor = viewFragmentDescriptor; 
                OnRemoteLoaded();

                return true;           
            } catch (Exception exception) {
                // HandleException also ends the busy state.
                HandleException(exception);
                return false;
            }
        }

        public async override void CheckForRemoteReload(bool isRefreshing)
        {
            if (isRefreshing) {
                var cardViewFragment = ViewFragmentDescriptor as CardViewFragmentDescriptor;
                if (cardViewFragment.IsRemote)
                {
                    // A refresh ignores IsRemoteLoaded and always fetches again. The base call
                    // always receives false, whatever isRefreshing was.
                    IsRemoteLoaded = true;
                    IsBusy = true;
                    await SetRemoteViewContent(cardViewFragment);
                }
            }
            base.CheckForRemoteReload(false);
        }

        public virtual void OnRemoteLoaded()
        {
        }

        public bool IsRemoteLoaded
        {
            get { return _IsRemoteLoaded; }
            set
            {
                if (_IsRemoteLoaded == value) return;

                SetProperty(ref _IsRemoteLoaded, value, "IsRemoteLoaded");
            }
        }
    }
}
