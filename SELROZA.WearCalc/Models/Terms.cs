using System;

namespace SELROZA.WearCalc.Models
{
    /// <summary>
    /// The terms and privacy texts of one version, identified by its date.
    /// </summary>
    public class Terms
    {
        public string Text { get; set; }
        public string PrivacyText { get; set; }
        public DateTime Date { get; set; }
    }
}
