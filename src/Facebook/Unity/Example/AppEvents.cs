/*
 * Draws a button that logs a fixed achievement-unlocked app event with one description parameter
 * and no value. It then adds a log line naming where the app's analytics can be seen.
 */
namespace Facebook.Unity.Example
{
    using System.Collections.Generic;
    using UnityEngine;

    internal class AppEvents : MenuBase
    {
        protected override void GetGui()
        {
            if (this.Button("Log FB App Event"))
            {
                this.Status = "Logged FB.AppEvent";

                string eventName = "fb_mobile_achievement_unlocked";
                // Null sends the event without any numeric value.
                float? logValue = null;

                Dictionary<string, object> eventParams = new Dictionary<string, object>();
                eventParams.Add("fb_description", "Clicked 'Log AppEvent' button");

                FB.LogAppEvent(
                    eventName,
                    logValue,
                    eventParameters: eventParams);

                LogView.AddLog("You may see results showing up at https://www.facebook.com/analytics/" + FB.AppId);
            }
        }
    }
}
