/*
 * Holds the app's settings in one instance, created when the type is first initialized. The
 * constructor joins each service endpoint from a base prefix, the mobile segment and a route name,
 * and also sets the credentials, app name and version, build type, test email and polling
 * interval. The prefix comes from the WEARCALC_SERVICE_URL environment variable and falls back to
 * a built-in URL when that is unset. Properties with setters can be changed on the shared instance
 * after start-up. Get-only ones keep their constructor values.
 */
namespace SELROZA.WearCalc.Configuration
{
    /* This class houses all of the actual service endpoints 
        * being used by this app.
        */


    public class AppConfig
    {
        public string AppName { get; }
        public string AppBuildType { get;  }
        public string AppVersion { get; set; }
        public string ServiceEndpointRegisterUser { get; }
        public string ServiceEndpointSendContactForm { get; }
        public string ServiceEndpointUpdateUser { get; set; }
        public string ServiceEndpointGetUserEmailVerified { get; set; }
        public string AuthUser { get; set; }
        public string AuthPass { get; set; }
        public string ServiceEndpointUserExists { get; set; }
        public string ServiceEndpointRegisterExistingUser { get; set; }
        public string ServiceEndpointCheckExistingUserVerified { get; set; }
        public string ServiceEndpointGetUser { get; set; }
        public string ServiceEndPointShareCalculation { get; set; }
        public string ServiceEndPointResendEmail { get; set; }
        public string ServiceEndPointGetStartupData { get; set; }
        public string ServiceEndPointResendEmailChangedEmail { get; set; }
        public string MagicTestEmail { get; set; }
     
        /// <summary>
        /// Interval, in seconds, for email-verification checks; set to 5.
        /// </summary>
        public double EmailVerificationCheckIntervalSeconds { get; set; }

        /// <summary>
        /// Instance field initializers run before the constructor body, so this is already set when
        /// the endpoints are built.
        /// </summary>
        public readonly string MobileEndPoint = "mobile/";

        /// <summary>
        /// No access modifier makes this private, so the static instance is the only one.
        /// </summary>
        AppConfig()
        {
            AppBuildType = "APPSTORE";
            

            string prefix = System.Environment.GetEnvironmentVariable("WEARCALC_SERVICE_URL") ?? "https://service.example/api/";

            AuthUser = "YOUR_AUTH_USER";
            AuthPass = "YOUR_AUTH_PASS";

            ServiceEndpointRegisterUser = prefix + MobileEndPoint + "Register";
            ServiceEndpointUpdateUser = prefix + MobileEndPoint + "UpdateUser";
            ServiceEndpointGetUserEmailVerified = prefix + MobileEndPoint + "CheckEmailVerified";
            ServiceEndpointSendContactForm = prefix + MobileEndPoint + "ContactForm";
            ServiceEndpointUserExists = prefix + MobileEndPoint + "UserExists";
            ServiceEndpointRegisterExistingUser = prefix + MobileEndPoint + "RegisterExistingUser";
            ServiceEndpointCheckExistingUserVerified = prefix + MobileEndPoint + "CheckRegistrationVerified";
                                                                                 
            ServiceEndpointGetUser = prefix + MobileEndPoint + "GetUser";
            ServiceEndPointShareCalculation = prefix + MobileEndPoint + "ShareWearCalcResults";
            ServiceEndPointResendEmail = prefix + MobileEndPoint + "ReSendEmail";
            ServiceEndPointResendEmailChangedEmail = prefix + MobileEndPoint + "ReSendEmailChangedEmail";
            ServiceEndPointGetStartupData = prefix + MobileEndPoint + "GetStartUpData";
           
            EmailVerificationCheckIntervalSeconds = 5;
            AppName = "WearCalc";
            // AppClient sends this value as the appVersion query parameter.
            AppVersion = "1.1.9"; 
            MagicTestEmail = "magictest@mail.example";



        }

        private static readonly AppConfig _instance = new AppConfig();

        public static AppConfig Instance { get { return _instance; } }
    }

}
