/*
 * Declares two ways, long and short, to show an alert with a message.
 */
namespace SELROZA.WearCalc.Dependency
{
    public interface IMessage
    {
        void LongAlert(string message);
        void ShortAlert(string message);
    }
}
