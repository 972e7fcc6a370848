namespace SELROZA.WearCalc.ViewModels
{
    public class FrontPageViewModel : BaseViewModel
    {
    }
}
