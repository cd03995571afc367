/*
 * Code-behind for a Xamarin.Forms page; its constructor only loads the compiled XAML layout.
 */
using Jalbenor.SinpeMovil.Domains;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalbenor.SinpeMovil.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SendPage : ContentPage
    {
        public SendPage()
        {
            // Builds the XAML-declared controls, so it must run before any of them is used.
            InitializeComponent();
        }
    }
}
