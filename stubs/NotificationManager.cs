// Stand-in for the Android local notifications plug-in: Send keeps the notification as pending
// and logs it; CancelAll clears the pending ones. Nothing reaches a device.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public static class NotificationManager
    {
        static int lastId;

        public static readonly List<NotificationParams> Pending = new List<NotificationParams>();

        public static int Send(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell)
        {
            var notification = new NotificationParams
            {
                Id = ++lastId,
                Delay = delay,
                Title = title,
                Message = message,
                Ticker = message,
                SmallIcon = smallIcon,
                SmallIconColor = smallIconColor
            };
            Pending.Add(notification);
            Debug.Log("Notification scheduled in " + delay.TotalSeconds + "s: " + title + " - " + message);
            return notification.Id;
        }

        public static void CancelAll()
        {
            Pending.Clear();
            Debug.Log("Notifications cancelled");
        }
    }
}
