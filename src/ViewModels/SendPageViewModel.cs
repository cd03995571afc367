/*
 * Send-money form: Number, Amount and Description are composed into a text message handed to the
 * phone's messaging app. Contact follows Number: leaving the number entry looks the number up in
 * the address book by its digits, and any edit that changes those digits clears it. Returning from
 * a contact list with a chosen Contact fills both Number and Contact.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Jalbenor.SinpeMovil.Domains;
using Jalbenor.SinpeMovil.Services;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;

namespace Jalbenor.SinpeMovil.ViewModels
{
    public class SendPageViewModel : BindableBase, INavigatedAware
    {
        Contact contact;
        string number;

        public SendPageViewModel(INavigationService navigationService, IContactService contactService)
        {
            // Digits-only comparison: 8888-1111 still matches a stored 88881111, so mask
            // formatting alone does not clear the contact.
            NumberChangedCommand = new Command(() => Contact = Digits(Contact?.Number) == Digits(Number) ? Contact : null);
            NumberUnfocusedCommand = new Command(() => Contact = contactService.GetContacts().FirstOrDefault(c => Digits(c.Number) == Digits(Number)));
            GoToContactCommand = new Command(() => navigationService.NavigateAsync("ShowContactsPage"));
            GoToFavoriteCommand = new Command(() => navigationService.NavigateAsync("ShowFavoriteContactsPage"));
            // TrimEnd drops the trailing space when Description is empty: amount 100 and number
            // 8777-2222 give PASE 100 87772222.
            SendCommand = new Command(() => SendSms($"PASE {Amount} {Digits(Number)} {Description}".TrimEnd()));
        }

        public Contact Contact
        {
            get => contact;
            set => SetProperty(ref contact, value);
        }

        public string Number
        {
            get => number;
            set => SetProperty(ref number, value);
        }

        public string Amount { get; set; }

        public string Description { get; set; }

        public ICommand NumberChangedCommand { get; }

        public ICommand NumberUnfocusedCommand { get; }

        public ICommand GoToContactCommand { get; }

        public ICommand GoToFavoriteCommand { get; }

        public ICommand SendCommand { get; }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            var chosen = parameters.GetValue<Contact>("Contact");
            if (chosen == null)
                return;
            Number = chosen.Number;
            Contact = chosen;
        }

        /// <summary>
        /// The text is percent-escaped into the sms: URI body, and every message goes to the same
        /// recipient.
        /// </summary>
        public static void SendSms(string text) => Device.OpenUri(new Uri("sms:2627?body=" + Uri.EscapeDataString(text)));

        static string Digits(string text) => new string((text ?? "").Where(char.IsDigit).ToArray());
    }
}
