namespace SELROZA.WearCalc.ViewModels
{
    public class TermsViewModel : BaseViewModel
    {
    }
}
