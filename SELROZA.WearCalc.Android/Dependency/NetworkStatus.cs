/*
 * Registered with the Xamarin.Forms DependencyService as the Android INetworkStatus, reporting
 * whether the active network offers Internet capability.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Util;
using SELROZA.WearCalc.Dependency;

[assembly: Xamarin.Forms.Dependency(typeof(SELROZA.WearCalc.Android.Dependency.NetworkStatus))]

namespace SELROZA.WearCalc.Android.Dependency
{
    public class NetworkStatus : INetworkStatus
    {

        public bool NetworkAvailable()
        {
            try
            {
                var cm = (ConnectivityManager)Application.Context
                    .GetSystemService(Context.ConnectivityService);
                var capabilities = cm.GetNetworkCapabilities(cm.ActiveNetwork);

                // There must be an active network with Internet capability. The null check on
                // ActiveNetwork short-circuits, so HasCapability is not reached without one.
                return (cm.ActiveNetwork != null) &&
                    capabilities.HasCapability(NetCapability.Internet);
            }
            catch (Exception)
            {
                // Any exception while querying is reported as network available.
                return true;
            }
        }
    }
}
