/*
 * Supplies the address book to the send and contact-list view models.
 */
using System.Collections.Generic;
using Jalbenor.SinpeMovil.Domains;

namespace Jalbenor.SinpeMovil.Services
{
    public interface IContactService
    {
        IEnumerable<Contact> GetContacts();
    }
}
