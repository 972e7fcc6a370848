// Stands in for Android.Net of Xamarin.Android: the connectivity service, which reports this
// machine's real network state unless the stand-in phone's network is switched off.
using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace Android.Net
{
    public sealed class ConnectivityManager : Java.Lang.Object
    {
        private static volatile bool s_airplaneMode;

        /// <summary>
        /// The phone's network switch (airplane mode), which the device toggles.
        /// </summary>
        public static bool AirplaneMode
        {
            get { return s_airplaneMode; }
            set { s_airplaneMode = value; }
        }

        /// <summary>
        /// A network while any interface is up (loopback counts: the back end runs on this
        /// machine), else null.
        /// </summary>
        public Network ActiveNetwork
        {
            get { return !AirplaneMode && AnyInterfaceUp() ? new Network() : null; }
        }

        public NetworkCapabilities GetNetworkCapabilities(Network network)
        {
            return network == null ? null : new NetworkCapabilities();
        }

        private static bool AnyInterfaceUp()
        {
            try
            {
                // Linux reports the loopback interface's state as unknown rather than up.
                return NetworkInterface.GetAllNetworkInterfaces().Any(n =>
                    n.OperationalStatus == OperationalStatus.Up
                    || (n.NetworkInterfaceType == NetworkInterfaceType.Loopback && n.OperationalStatus == OperationalStatus.Unknown));
            }
            catch (NetworkInformationException)
            {
                return false;
            }
        }
    }

    public sealed class Network : Java.Lang.Object
    {
    }

    /// <summary>
    /// The capabilities of a connected network: internet access.
    /// </summary>
    public sealed class NetworkCapabilities : Java.Lang.Object
    {
        public bool HasCapability(NetCapability capability)
        {
            return capability == NetCapability.Internet;
        }
    }

    public enum NetCapability
    {
        Internet = 12,
    }
}
