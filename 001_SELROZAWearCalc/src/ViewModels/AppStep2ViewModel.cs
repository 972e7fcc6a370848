namespace SELROZA.WearCalc.ViewModels
{
    public class AppStep2ViewModel : BaseViewModel
    {
    }
}
