namespace SELROZA.WearCalc.ViewModels
{
    public class AppStep1ViewModel : BaseViewModel
    {
    }
}
