using System;

namespace SELROZA.WearCalc.Models
{
    /// <summary>
    /// The registered user, as stored on the device and exchanged with the back end as JSON.
    /// </summary>
    public class User
    {
        public long LongId { get; set; }
        public Guid RegistrationId { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Company { get; set; }
        public string Country { get; set; }
        public string Culture { get; set; }
        public Unit SelectedUnit { get; set; }
        public bool EmailVerified { get; set; }
        public DateTime TermsApprovedDate { get; set; }
        public DateTime? MarketingApprovedDate { get; set; }
        public string AppName { get; set; }
        public string DeviceIdiom { get; set; }
        public string DeviceName { get; set; }
    }
}
