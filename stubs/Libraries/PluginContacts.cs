// Stand-in for Plugin.Contacts (the phone's address book): the contacts are read from a JSON file, the
// path in the environment variable GLAD_CONTACTS_FILE, else contacts.json next to this assembly. The
// answer to the permission request is settable (granted, unless GLAD_CONTACTS_PERMISSION is "denied").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Plugin.Contacts.Abstractions
{
    public class Email
    {
        public string Address { get; set; }
    }

    public class Contact
    {
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public List<Email> Emails { get; set; }
    }
}

namespace Plugin.Contacts
{
    using Plugin.Contacts.Abstractions;

    public class ContactsImplementation
    {
        public ContactsImplementation()
        {
            PermissionGranted = Environment.GetEnvironmentVariable("GLAD_CONTACTS_PERMISSION") != "denied";
        }

        /// <summary>
        /// What the user answers when RequestPermission asks for the address book.
        /// </summary>
        public bool PermissionGranted { get; set; }

        /// <summary>
        /// Kept as set; a file address book has no linked contacts to merge.
        /// </summary>
        public bool PreferContactAggregation { get; set; }

        /// <summary>
        /// The address book as the file holds it now.
        /// </summary>
        public IQueryable<Contact> Contacts
        {
            get
            {
                var contacts = JsonConvert.DeserializeObject<List<Contact>>(File.ReadAllText(GetFilePath()));
                return contacts.AsQueryable();
            }
        }

        public Task<bool> RequestPermission()
        {
            return Task.FromResult(PermissionGranted);
        }

        static string GetFilePath()
        {
            var path = Environment.GetEnvironmentVariable("GLAD_CONTACTS_FILE");
            if (!string.IsNullOrEmpty(path))
                return path;

            return Path.Combine(Path.GetDirectoryName(typeof(ContactsImplementation).Assembly.Location), "contacts.json");
        }
    }

    public static class CrossContacts
    {
        static readonly ContactsImplementation current = new ContactsImplementation();

        public static ContactsImplementation Current { get { return current; } }
    }
}
