/*
 * Contract for native notice handling: an event raised when a notice arrives, and scheduling that
 * returns an integer.
 */
using System;

namespace ELBETOR.thinge
{
    public interface INotificationManager
    {
        event EventHandler NotificationReceived;
        void ReceiveNotification(string title, string Description);

        int ScheduleNotification(string title, string Description);
    }
}
