/*
 * Stand-in for Xamarin.Essentials' Browser: there is no browser on this machine, so opening an
 * address prints it as "Browser: <address>".
 */
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri), BrowserLaunchMode.SystemPreferred);

        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode) => OpenAsync(new Uri(uri), launchMode);

        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            Console.WriteLine("Browser: " + uri.AbsoluteUri);
            return Task.CompletedTask;
        }
    }
}
