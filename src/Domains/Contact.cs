/*
 * One address-book entry: display name, phone number and whether it is a favourite.
 */
namespace Jalbenor.SinpeMovil.Domains
{
    public class Contact
    {
        public string Name { get; set; }

        public string Number { get; set; }

        public bool IsFavorite { get; set; }
    }
}
