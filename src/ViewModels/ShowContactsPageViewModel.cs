/*
 * Searchable contact picker: the list is loaded once, SearchContactsCommand filters it by a
 * case-insensitive substring of name or number, and selecting a contact goes back, passing it to
 * the previous page under the Contact key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Jalbenor.SinpeMovil.Domains;
using Jalbenor.SinpeMovil.Services;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;

namespace Jalbenor.SinpeMovil.ViewModels
{
    public class ShowContactsPageViewModel : BindableBase
    {
        IEnumerable<Contact> filterContacts;

        public ShowContactsPageViewModel(INavigationService navigationService, IContactService contactService)
        {
            var contacts = contactService.GetContacts();
            FilterContacts = contacts;
            SearchContactsCommand = new Command(() =>
            {
                // A null Search counts as empty, and the empty substring matches every contact, so
                // clearing the box restores the full list; 2222 matches the number 8777-2222.
                bool Matches(string text) => text.IndexOf(Search ?? "", StringComparison.OrdinalIgnoreCase) >= 0;
                FilterContacts = contacts.Where(c => Matches(c.Name) || Matches(c.Number)).ToList();
            });
            SelectContactCommand = new Command<Contact>(c => navigationService.GoBackAsync(new NavigationParameters { { "Contact", c } }));
        }

        public string Search { get; set; }

        public IEnumerable<Contact> FilterContacts
        {
            get => filterContacts;
            set => SetProperty(ref filterContacts, value);
        }

        public ICommand SearchContactsCommand { get; }

        public ICommand SelectContactCommand { get; }
    }
}
