/*
 * Two contact preferences. Since IWishNotToBeContacted is 0, an unset field defaults to it.
 */
namespace SELROZA.WearCalc.Models
{
    public enum ContactType
    {
        IWishNotToBeContacted = 0,
        IWishToBeContacted,
    }
}
