/*
 * Commands of the consult tab: three send fixed keywords through the shared SMS sender of
 * SendPageViewModel, one opens a web site, and Version shows the app assembly's version.
 */
using System;
using System.Windows.Input;
using Prism.Mvvm;
using Xamarin.Forms;

namespace Jalbenor.SinpeMovil.ViewModels
{
    public class ConsultPageViewModel : BindableBase
    {
        /// <summary>
        /// The keyword is the whole message body.
        /// </summary>
        public ICommand ConsultBalanceCommand { get; } = new Command(() => SendPageViewModel.SendSms("SALDO"));

        public ICommand ConsultLastMovCommand { get; } = new Command(() => SendPageViewModel.SendSms("MOVIMIENTOS"));

        public ICommand InactiveCommand { get; } = new Command(() => SendPageViewModel.SendSms("INACTIVE"));

        public ICommand GoToSiteCommand { get; } = new Command(() => Device.OpenUri(new Uri("https://www.fabrikam.com")));

        public string Version { get; } = typeof(App).Assembly.GetName().Version.ToString();
    }
}
