/*
 * Code-behind for a Xamarin.Forms page whose whole layout comes from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalbenor.SinpeMovil.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowFavoriteContactsPage : ContentPage
    {
        public ShowFavoriteContactsPage()
        {
            // Builds the controls declared in the XAML; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
