using Xamarin.Forms;

namespace SELROZA.WearCalc
{
    /// <summary>
    /// Border styling of an entry, resolved by the platform under "SELROZA.EntryBorderEffect".
    /// </summary>
    public class EntryBorderEffect : RoutingEffect
    {
        public EntryBorderEffect() : base("SELROZA.EntryBorderEffect")
        {
        }
    }
}
