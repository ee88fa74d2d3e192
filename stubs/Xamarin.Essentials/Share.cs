/*
 * Stand-in for Xamarin.Essentials' Share and ExperimentalFeatures: there is no share sheet on this
 * machine, so sharing a file prints "Share: <path>" and the file stays where the app wrote it.
 */
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class ExperimentalFeatures
    {
        public static void Enable(params string[] featureNames)
        {
        }
    }

    public class ShareFile
    {
        public ShareFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }

    public class ShareFileRequest
    {
        public ShareFile File { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareFileRequest request)
        {
            Console.WriteLine("Share: " + request.File.FullPath);
            return Task.CompletedTask;
        }
    }
}
