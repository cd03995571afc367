/*
 * Favourites picker: lists only contacts flagged IsFavorite, read once when the page is built, and
 * returns the tapped one to the previous page under the Contact key, where
 * SendPageViewModel.OnNavigatedTo takes it.
 */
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
    public class ShowFavoriteContactsPageViewModel : BindableBase
    {
        public ShowFavoriteContactsPageViewModel(INavigationService navigationService, IContactService contactService)
        {
            SelectContactCommand = new Command<Contact>(c => navigationService.GoBackAsync(new NavigationParameters { { "Contact", c } }));
            Contacts = contactService.GetContacts().Where(c => c.IsFavorite).ToList();
        }

        public IEnumerable<Contact> Contacts { get; }

        public ICommand SelectContactCommand { get; }
    }
}
