/*
 * Stand-in for Xamarin.Essentials' Connectivity: this machine has no phone radio to ask, so the
 * network counts as reachable and requests go out through the HTTP proxy the environment names.
 */
namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;
    }
}
