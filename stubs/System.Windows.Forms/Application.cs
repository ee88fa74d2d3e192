/*
 * Stand-in for the one member of System.Windows.Forms that PCLStorage's desktop build reads: the
 * folder its LocalStorage opens. It is the user's local application data folder.
 */
namespace System.Windows.Forms
{
    public static class Application
    {
        public static string LocalUserAppDataPath =>
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
    }
}
