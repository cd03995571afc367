/*
 * Application root: registers the navigable pages with Prism and, once initialized, opens the
 * tabbed main page inside a navigation stack.
 */
using Jalbenor.SinpeMovil.Views;
using Prism;
using Prism.Ioc;
using Xamarin.Forms;

namespace Jalbenor.SinpeMovil
{
    public partial class App : PrismApplication
    {
        public App(IPlatformInitializer initializer) : base(initializer)
        {
        }

        protected override async void OnInitialized()
        {
            InitializeComponent();
            // Each segment must be registered below; MainPage becomes the root that the contact
            // pages are pushed onto.
            await NavigationService.NavigateAsync("NavigationPage/MainPage");
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<NavigationPage>();
            containerRegistry.RegisterForNavigation<MainPage>();
            containerRegistry.RegisterForNavigation<ShowContactsPage>();
            containerRegistry.RegisterForNavigation<ShowFavoriteContactsPage>();
        }
    }
}
