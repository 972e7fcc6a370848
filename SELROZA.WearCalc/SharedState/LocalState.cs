using SELROZA.WearCalc.Models;

namespace SELROZA.WearCalc.SharedState
{
    /// <summary>
    /// The state the pages and view models share: the calculation being edited and the user.
    /// </summary>
    public class LocalState
    {
        public static LocalState Instance { get; } = new LocalState();

        private LocalState()
        {
        }

        public Calculation CurrentCalculation { get; set; } = new Calculation();

        /// <summary>
        /// Null until a user is loaded from the device or registered.
        /// </summary>
        public User CurrentUser { get; set; }
    }
}
