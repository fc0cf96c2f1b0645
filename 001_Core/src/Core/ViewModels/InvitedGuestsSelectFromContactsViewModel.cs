/*
 * Loads the device contacts after asking for permission, keeps only those with a last name, sorts
 * them by it and exposes them grouped by the first letter of the last name. FullContacts holds the
 * unfiltered list, and Contacts is what the list shows; Contacts is rebuilt from FullContacts
 * whenever SearchText changes. Picking a contact turns it into an InvitedGuestEntry, announces it
 * through MessagingCenter and pops the page. OnPropertyChanged drives both the search and the
 * selection, so both depend on the property setters raising change notifications.
 */
using Core.Services;
using Plugin.Contacts;
using Plugin.Contacts.Abstractions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Xamarin.Forms;

using Core.Resx;

namespace Core.ViewModels
{
    public class InvitedGuestsSelectFromContactsViewModel : ViewModel
    {
        public InvitedGuestsSelectFromContactsViewModel()
        {
        }

        /// <summary>
        /// If permission is granted, the contacts are read off the UI thread while the busy HUD is
        /// shown. On iOS a refusal offers to open the app's settings, and on other platforms a
        /// refusal does nothing.
        /// </summary>
        public async Task LoadAsync()
        {
            var permission = await CrossContacts.Current.RequestPermission();
            if (permission)
            {
                UseHudForIsBusy = true;
                IsBusy = true;

                List<Contact> contacts = null;

                CrossContacts.Current.PreferContactAggregation = false;

                await Task.Run(async () =>
                {
                    if (CrossContacts.Current.Contacts != null)
                    {
                        try
                        {
                            // Contacts whose last name is blank or whitespace are dropped, which
                            // guarantees that PrepareGroupedItems can take the first character of
                            // every LastName.
                            contacts = CrossContacts.Current.Contacts.Where(c => !String.IsNullOrWhiteSpace(c.LastName)).OrderBy(c => c.LastName).ToList();
                            FullContacts = contacts;
                            
                            // Prepare for grouped entries
                            var groupedGuestsEntries = PrepareGroupedItems(contacts);
                            // The bound list is set on the main thread.
                            await App.BeginInvokeOnMainThreadAsync(() => Contacts = new ObservableCollection<GroupItemViewModel<Contact>>(groupedGuestsEntries));
                        }
                        catch (Exception ex)
                        {
                            // Any failure is reported and swallowed, and the busy state below is
                            // still cleared.
                            Xamarin.Insights.Report(ex);
                        }
                    }
                });

                IsBusy = false;
                UseHudForIsBusy = false;
            }
            else if (Xamarin.Forms.Device.OS == TargetPlatform.iOS)
            {
                IAppSettingsService appSettingsService = DependencyService.Get<IAppSettingsService>();

                var openSettings = await DisplayPrompt(Core.Resx.Strings.ContactsAccessTitle, Core.Resx.Strings.ContactsAccessMessage, Core.Resx.Strings.Settings);

                if (openSettings)
                {
                    appSettingsService.Open();
                }
            }
        }

        /// <summary>
        /// Groups contacts by the first character of LastName, comparing initials
        /// case-insensitively. For example, sorted last names adams, Allen and Baker give the
        /// initials a and B: the a group holds adams and Allen, the B group holds Baker, and each
        /// Title is the initial passed through ToSafeUpper. Groups come out in the order their
        /// initials first appear, so sorted input gives alphabetical groups.
        /// </summary>
        List<GroupItemViewModel<Contact>> PrepareGroupedItems(List<Contact> contacts)
        {
            var initials = contacts.Select(c => { return c.LastName.Substring(0, 1); }).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();

            var list = new List<Tuple<string, List<Contact>>>();
            foreach (var initial in initials)
            {
                var matchingContacts = contacts.Where(c => String.Equals(c.LastName.Substring(0, 1), initial, StringComparison.OrdinalIgnoreCase)).ToList();
                list.Add(new Tuple<string, List<Contact>>(initial.ToSafeUpper(), matchingContacts));
            }

            return list.Select(g => new GroupItemViewModel<Contact> { Title = g.Item1, Items = g.Item2 }).ToList();
        }

        public Contact SelectedItem
        {
            get
            {
                return _SelectedItem;
            }
            set
            {
                // Setters like this one skip equal values, so a repeated assignment raises no
                // change notification and triggers no OnPropertyChanged work.
                if (_SelectedItem == value)
                    return;

                SetProperty(ref _SelectedItem, value);
            }
        }
        Contact _SelectedItem;

        public InvitedGuestEntry InvitedGuestEntryFromContacts
        {
            get
            {
                return _InvitedGuestEntryFromContacts;
            }
            set {
                if (_InvitedGuestEntryFromContacts == value)
                    return;

                SetProperty(ref _InvitedGuestEntryFromContacts, value);
            }
        }
        InvitedGuestEntry _InvitedGuestEntryFromContacts;

        public string SearchText
        {
            get
            {
                return _SearchText;
            }
            set
            {
                if (_SearchText == value)
                    return;

                SetProperty(ref _SearchText, value);
            }
        }
        string _SearchText;

        protected override async void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.PropertyName == "SelectedItem" && SelectedItem != null)
            {
                var contact = SelectedItem;
                // The contact's first email address is used when it has any; otherwise Email is an
                // empty string.
                InvitedGuestEntryFromContacts = new InvitedGuestEntry
                {
                    FirstName = contact.FirstName,
                    LastName = contact.LastName,
                    Email = (contact.Emails != null && contact.Emails.Count() > 0) ? contact.Emails.FirstOrDefault().Address : String.Empty
                };

                // Clearing the selection deselects the row through the binding. The notification
                // this raises is ignored, because SelectedItem is then null.
                SelectedItem = null;
                // The message is sent after InvitedGuestEntryFromContacts is set, so a subscriber
                // can read the picked guest from this view model.
                MessagingCenter.Send(this, "InvitedGuestLoadedFromContacts");
                await Navigation.PopAsync();
            }
            else if ("SearchText".Equals(e.PropertyName) && FullContacts != null)
            {
                // FullContacts is null if loading was refused or failed: there is nothing to filter.
                if (SearchText.HasValue())
                {
                    var searchText = SearchText.ToLower();
                    // Matches case-insensitively on the first name, if it has a value, or on the
                    // last name. Because && groups before ||, a contact with no first name is
                    // matched on the last name alone.
                    var list = FullContacts.Where(c =>
                        (c.FirstName.HasValue() && c.FirstName.ToLower().Contains(searchText) || c.LastName.ToLower().Contains(searchText))
                        ).ToList();

                    Contacts = new ObservableCollection<GroupItemViewModel<Contact>>(PrepareGroupedItems(list));
                }
                else
                {
                    // An emptied search restores the full grouped list.
                    Contacts = new ObservableCollection<GroupItemViewModel<Contact>>(PrepareGroupedItems(FullContacts));
                }
            }
        }

        public List<Contact> FullContacts
        {
            get
            {
                return _FullContacts;
            }
            set
            {
                if (_FullContacts == value)
                    return;
                
                SetProperty(ref _FullContacts, value);
            }
        }
        private List<Contact> _FullContacts;

        public ObservableCollection<GroupItemViewModel<Contact>> Contacts
        {
            get
            {
                return _Contacts;
            }
            set
            {
                if (_Contacts == value)
                    return;

                SetProperty(ref _Contacts, value);
            }
        }
        ObservableCollection<GroupItemViewModel<Contact>> _Contacts;
    }
}
