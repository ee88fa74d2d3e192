/*
 * Stand-ins for the phone's notification and theme services that the app asks DependencyService
 * for: notices are printed instead of shown, and a theme change is printed.
 */
using System;
using ELBETOR.Dependencies;
using ELBETOR.thinge;

namespace ELBETOR.Platform
{
    public class NotificationManager : INotificationManager
    {
        int lastId;

        public event EventHandler NotificationReceived;

        public int ScheduleNotification(string title, string Description)
        {
            Console.WriteLine("Notification: " + title + ": " + Description);
            return ++lastId;
        }

        public void ReceiveNotification(string title, string Description)
        {
            NotificationReceived?.Invoke(this, new NotificationEventArgs { Title = title, Message = Description });
        }
    }

    public class NativeServices : INativeServices
    {
        public void OnThemeChanged(ThemeManager.Themes theme) => Console.WriteLine("Theme: " + theme);
    }
}
