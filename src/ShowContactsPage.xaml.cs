/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalbenor.SinpeMovil.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowContactsPage : ContentPage
    {
        public ShowContactsPage()
        {
            // Builds the XAML-defined layout, so it must run before any of its controls are used.
            InitializeComponent();
        }
    }
}
