/*
 * Form validation in markup: each ValidationBehavior checks one named property of its view against
 * its RequiredValidators and reports the result to a shared ValidationGroupBehavior. The group's
 * IsValid is true only while every behavior that has reported last passed. A behavior validates on
 * attach, so an empty required field makes the group invalid from the start, but its red message
 * appears only after the watched property changes.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Jalbenor.SinpeMovil.Views
{
    public class RequiredValidator
    {
        public string Message { get; set; }

        /// <summary>
        /// Only non-blank strings pass: null, whitespace and any non-string value fail.
        /// </summary>
        public bool Check(object value) => !string.IsNullOrWhiteSpace(value as string);
    }

    /// <summary>
    /// Validates its element's property; after an edit, the failing Message shows in a label under it.
    /// </summary>
    public class ValidationBehavior : Behavior<View>
    {
        Label message;

        public ValidationGroupBehavior Group { get; set; }

        public string PropertyName { get; set; }

        public IList<RequiredValidator> Validators { get; } = new List<RequiredValidator>();

        protected override void OnAttachedTo(View bindable)
        {
            Validate(bindable);
            bindable.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName != PropertyName)
                    return;
                var failed = Validate(bindable);
                if (message == null)
                {
                    message = new Label { TextColor = Color.Red };
                    var layout = (Layout<View>)bindable.Parent;
                    // Needs the parent to be a Layout<View>; the label is placed right after the
                    // element.
                    layout.Children.Insert(layout.Children.IndexOf(bindable) + 1, message);
                }
                message.Text = failed?.Message;
                message.IsVisible = failed != null;
            };
        }

        RequiredValidator Validate(View element)
        {
            // PropertyName must name a public property of the element's runtime type, read by
            // reflection.
            var value = element.GetType().GetProperty(PropertyName).GetValue(element);
            var failed = Validators.FirstOrDefault(v => !v.Check(value));
            Group.Report(this, failed == null);
            return failed;
        }
    }

    public class ValidationGroupBehavior : Behavior<View>
    {
        public static readonly BindableProperty IsValidProperty =
            BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(ValidationGroupBehavior), false);

        readonly Dictionary<ValidationBehavior, bool> results = new Dictionary<ValidationBehavior, bool>();

        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }

        public void Report(ValidationBehavior behavior, bool isValid)
        {
            results[behavior] = isValid;
            // With nothing reported IsValid keeps its default false; one failing behavior makes
            // the whole group invalid.
            IsValid = results.Values.All(valid => valid);
        }
    }
}
