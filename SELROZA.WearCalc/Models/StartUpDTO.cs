namespace SELROZA.WearCalc.Models
{
    /// <summary>
    /// The back end's answer to the start-up request.
    /// </summary>
    public class StartUpDTO
    {
        public bool RequiredToUpdateApp { get; set; }
        public bool NewTermsAvailable { get; set; }
        public Terms Terms { get; set; }
    }
}
