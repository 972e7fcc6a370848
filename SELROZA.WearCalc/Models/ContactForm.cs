using System;

namespace SELROZA.WearCalc.Models
{
    /// <summary>
    /// A message from the contact form, sent to the back end as JSON.
    /// </summary>
    public class ContactForm
    {
        public long UserId { get; set; }
        public Guid RegistrationId { get; set; }
        public string Email { get; set; }
        public string Message { get; set; }
        public ContactType ContactType { get; set; }
    }
}
