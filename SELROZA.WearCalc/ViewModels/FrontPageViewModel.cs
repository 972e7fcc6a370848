using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json;
using SELROZA.WearCalc.Extensions;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Models;
using SELROZA.WearCalc.SharedState;

namespace SELROZA.WearCalc.ViewModels
{
    /// <summary>
    /// The front page view model (resource FrontPageVM): the calculations saved on the device,
    /// which can be opened or deleted.
    /// </summary>
    public class FrontPageViewModel : BaseViewModel
    {
        private ObservableCollection<Calculation> storedCalculations = new ObservableCollection<Calculation>();

        public FrontPageViewModel()
        {
            CalculationMessenger.Subscribe(this, CalculationMessenger.CalcMessages.GET_STORED_CALCULATIONS_FROM_DEVICE_STORE, () =>
            {
                StoredCalculations = new ObservableCollection<Calculation>(DeviceStore.LoadCalculations());
            });
            CalculationMessenger.Subscribe<object>(this, CalculationMessenger.CalcMessages.DELETE_CALCULATION_FROM_DEVICE_STORE, item =>
            {
                StoredCalculations.Remove((Calculation)item);
                StoredCalculations.ToList().StoreCalculationsToDevice();
                OnPropertyChanged(nameof(FrontPageStackLayoutStoredCalculations_IsVisible));
            });
            CalculationMessenger.Subscribe<object>(this, CalculationMessenger.CalcMessages.LOAD_CALCULATION_FROM_DEVICE_STORE, item =>
            {
                // The list's selection is cleared as well, which comes as null.
                if (item == null)
                {
                    return;
                }
                // A copy, so changes to the opened calculation do not reach the list's item.
                LocalState.Instance.CurrentCalculation = JsonConvert.DeserializeObject<Calculation>(JsonConvert.SerializeObject(item));
                NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_LoadCalculationFromDeviceStore);
            });
        }

        public ObservableCollection<Calculation> StoredCalculations
        {
            get { return storedCalculations; }
            set
            {
                storedCalculations = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(FrontPageStackLayoutStoredCalculations_IsVisible));
            }
        }

        public bool FrontPageStackLayoutStoredCalculations_IsVisible => StoredCalculations.Count > 0;
    }
}
