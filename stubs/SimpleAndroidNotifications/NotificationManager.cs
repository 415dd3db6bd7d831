// Stand-in for the Simple Android Notifications asset (the phone's notifications, a device: not
// rebuilt): it prints and keeps what is pending.
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public enum NotificationIcon { Bell, Clock, Star }

	public static class NotificationManager
	{
		public static readonly List<NotificationParams> pending = new List<NotificationParams>();

		static NotificationManager() { Host.reset += () => pending.Clear(); }

		public static void SendCustom(NotificationParams p)
		{
			pending.Add(p);
			Host.Print("notification in " + p.Delay.TotalHours + " h: " + p.Title + " / " + p.Message);
		}
		public static void CancelAll()
		{
			pending.Clear();
			Host.Print("notifications cancelled");
		}
	}
}
