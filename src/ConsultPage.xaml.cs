/*
 * Xamarin.Forms page whose constructor only builds its XAML-defined layout via
 * InitializeComponent.
 */
using Xamarin.Forms;

namespace Jalbenor.SinpeMovil.Views
{
	public partial class ConsultPage : ContentPage
	{
		public ConsultPage()
		{
			InitializeComponent();
		}
	}
}
