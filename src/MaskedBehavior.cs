using System.Linq;
using Xamarin.Forms;

namespace Jalbenor.SinpeMovil.Views
{
    /// <summary>
    /// Masks its entry's text as it is typed: each X of Mask takes the next digit.
    /// </summary>
    public class MaskedBehavior : Behavior<Entry>
    {
        public string Mask { get; set; }

        protected override void OnAttachedTo(Entry bindable) => bindable.TextChanged += OnTextChanged;

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var digits = new string((e.NewTextValue ?? "").Where(char.IsDigit).ToArray());
            var text = "";
            for (int i = 0, d = 0; i < Mask.Length && d < digits.Length; i++)
                text += Mask[i] == 'X' ? digits[d++] : Mask[i];
            ((Entry)sender).Text = text;
        }
    }
}
