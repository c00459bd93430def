/*
 * Plain data for one notification: id, delay, title, message and ticker texts, switches for sound,
 * vibration and light that are on by default, and icon settings.
 */
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;

        public string Title;
        public string Message;
        public string Ticker;

        public bool Sound = true;
        public bool Vibrate = true;
        public bool Light = true;

        public NotificationIcon SmallIcon;
        public Color SmallIconColor;
        public string LargeIcon;
    }
}
