/*
 * Declares a single check that returns whether a network is available.
 */
namespace SELROZA.WearCalc.Dependency
{
    public interface INetworkStatus
    {
        bool NetworkAvailable();
    }
}
