/*
 * Code-behind for the tabbed main page; InitializeComponent builds its tabs from markup.
 */
using Xamarin.Forms;

namespace Jalbenor.SinpeMovil.Views
{
    public partial class MainPage : TabbedPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
