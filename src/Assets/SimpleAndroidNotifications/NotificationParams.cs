using UnityEngine;
using System;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Plain settings holder. Sound, Vibrate and Light start true and must be set false to turn
    /// them off, while unset strings stay null and Delay stays zero.
    /// </summary>
    public class NotificationParams
    {
        // id. Can be used later to update notification.
        public int Id;

        // delay. notification will be fired after this time  
        public TimeSpan Delay;

        // Title of status bar notification
        public string Title;

        // Body of notification
        public string Message;

        // Text that flows by in the status bar when the notification first activates.
        public string Ticker;

        // Small icon. Must be one of the icons from the set of build-in android icons.
        public NotificationIcon SmallIcon;

        // Color of the small icon.  For pre Android 5 devices this will tint the icon.
        public Color SmallIconColor;

        // Name of the large icon.
        // Sholud be placed in folder Assets/Plugins/Android/SimpleNotifications/res/drawable
        // without extension
        public string LargeIcon;

        // Play notification sound
        public bool Sound = true;

        // Vibrate
        public bool Vibrate = true;

        // Blink with light
        public bool Light = true;
    }
}
