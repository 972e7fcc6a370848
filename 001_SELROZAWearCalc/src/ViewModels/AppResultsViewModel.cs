namespace SELROZA.WearCalc.ViewModels
{
    public class AppResultsViewModel : BaseViewModel
    {
    }
}
