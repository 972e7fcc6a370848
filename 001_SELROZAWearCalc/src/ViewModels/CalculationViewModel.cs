namespace SELROZA.WearCalc.ViewModels
{
    public class CalculationViewModel : BaseViewModel
    {
    }
}
