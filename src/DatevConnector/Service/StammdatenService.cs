using Datev.Stammdatendienst;
using DatevConnector.Domain;
using System.Collections.Generic;
using System.Linq;

namespace DatevConnector.Service
{
    /// <summary>
    /// Keeps DATEV's recipients (Adressaten) with their phone numbers, read from DATEV's master-data
    /// service, for matching calls to contacts.
    /// </summary>
    public class StammdatenService
    {
        private static List<Adressat> adressaten = new List<Adressat>();

        /// <summary>
        /// Throws FileNotFoundException when the master-data service is not available.
        /// </summary>
        public void Initialize()
        {
            adressaten = AdressatenDienst.Lesen().ToList();
        }

        /// <summary>
        /// The recipients one of whose numbers is the given one, compared in canonical form.
        /// </summary>
        public static IEnumerable<Contact> FindContacts(PhoneNumber number)
        {
            return adressaten
                .Where(a => a.Telefonnummern.Any(t => new PhoneNumber(t).Number == number.Number))
                .Select(a => new Contact { institutionId = a.Id, Name = a.Name, Source = CallDataSource.Datev })
                .ToList();
        }
    }
}
