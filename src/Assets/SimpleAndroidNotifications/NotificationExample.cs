using UnityEngine;
using System;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Reminders on the "score" object. score fills tit, bun and bun2 in the system's language
    /// before scheduling them.
    /// </summary>
    public class NotificationExample : MonoBehaviour
    {
        public string tit;
        public string bun;
        public string bun2;

        // A reminder with bun after one day.
        public void ScheduleCustom()
        {
            Send(1, bun, TimeSpan.FromDays(1));
        }

        // A reminder with bun2 after three days.
        public void ScheduleCustom2()
        {
            Send(2, bun2, TimeSpan.FromDays(3));
        }

        public void CancelAll()
        {
            NotificationManager.CancelAll();
        }

        void Send(int id, string message, TimeSpan delay)
        {
            NotificationManager.SendCustom(new NotificationParams
            {
                Id = id,
                Delay = delay,
                Title = tit,
                Message = message,
                Ticker = message,
                SmallIcon = NotificationIcon.Bell,
                SmallIconColor = new Color(1, 1, 1)
            });
        }
    }
}
