// Stand-in for the WearCalc app's mobile back end, for local testing only. It sends no mail;
// mails are written to the console instead.
namespace WearCalcService
{
    public enum Unit
    {
        Metric = 0,
        Imperial
    }

    public enum ContactType
    {
        IWishNotToBeContacted = 0,
        IWishToBeContacted
    }

    public enum ComparisonType
    {
        ServiceLife = 0,
        Thickness,
        CombinedServiceLifeAndThickness
    }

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

    public class Terms
    {
        public string Text { get; set; }
        public string PrivacyText { get; set; }
        public DateTime Date { get; set; }
    }

    public class StartUpDTO
    {
        public bool RequiredToUpdateApp { get; set; }
        public bool NewTermsAvailable { get; set; }
        public Terms Terms { get; set; }
    }

    public class ContactForm
    {
        public long UserId { get; set; }
        public Guid RegistrationId { get; set; }
        public string Email { get; set; }
        public string Message { get; set; }
        public ContactType ContactType { get; set; }
    }

    public class WearCalcResultsDTO
    {
        public int Id { get; set; }
        public string TranslationsLanguage { get; set; }
        public TimeSpan PhoneDateTimeZoneOffset { get; set; }
        public string ShareToEmail { get; set; }
        public string CalculationName { get; set; }
        public string WearSteel { get; set; }
        public string ReferenceSteel { get; set; }
        public Guid UserId { get; set; }
        public string RockType { get; set; }
        public ComparisonType ComparisonType { get; set; }
        public DateTime TimeStampUTC { get; set; }
        public string ThicknessUnit { get; set; }
        public string ChartThicknessMinimumValue { get; set; }
        public string CurrentThickness { get; set; }
        public string MinimumAllowedThickness { get; set; }
        public string ResultThicknessReduction { get; set; }
        public string ChartThicknessMiddleValue { get; set; }
        public string WeightPercentage { get; set; }
        public string ResultEstimatedServiceLife { get; set; }
        public string CurrentServiceLife { get; set; }
        public string TargetServiceLife { get; set; }
        public string ChartEstimatedServiceLifeValue { get; set; }
        public string ChartEstimatedServiceLifeMiddleValue { get; set; }
        public string ChartServiceLifetimeMaxvalue { get; set; }
        public string ServiceLifeIncrementVSReferenceSteelPercentage { get; set; }
        public string ServiceLifeUnits { get; set; }
        public string ServiceLifeIncreasePercentage { get; set; }
    }

    /// <summary>
    /// Contents of settings.json (or of the file named by WEARCALC_SERVICE_SETTINGS).
    /// </summary>
    public class Settings
    {
        public string AuthUser { get; set; }
        public string AuthPass { get; set; }
        public string SupportEmail { get; set; }
        public string LowestSupportedAppVersion { get; set; }
        public Terms Terms { get; set; }
    }
}
