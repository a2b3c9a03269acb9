/*
 * Sends analytics events through Analytics.gua.sendEventHit and, when built with debug set, also
 * logs each event to the Unity console as rich text. The two shorter overloads pass a null label
 * and a value of -1 to the four-argument overload.
 */
using UnityEngine;
using System.Text;
namespace WelbeVel.Analysis
{
    public class GoogleUniversalAnalytics : IAnalytics
    {
        private readonly bool _debug = false;

        public GoogleUniversalAnalytics(bool debug)
        {
            _debug = debug;
        }
        #region IAnalytics
        public void SendEventToAnalytics(string category, string action)
        {
            SendEventToAnalytics(category, action, null, -1);
        }

        public void SendEventToAnalytics(string category, string action, string eventLabel)
        {
            SendEventToAnalytics(category, action, eventLabel, -1);
        }

        public void SendEventToAnalytics(string category, string action, string eventLabel, int eventValue)
        {
            // The hit is sent first, whatever the debug flag is.
            Analytics.gua.sendEventHit(category, action, eventLabel, eventValue);
            DebugEvents(category, action, eventLabel);
        }
        #endregion
        // Debug events
        private void DebugEvents(string category, string action, string eventLabel)
        {
            // The message is built even when debug is off, and only the Debug.Log call depends on
            // _debug.
            StringBuilder sb = new StringBuilder();

            sb.Append("<b><color=olive> - ANALYTICS - </color></b>");
            sb.Append("<b> Category : </b>"+category);
            sb.Append("<b> Action : </b>"+action);
            sb.Append("<b> EventLabel : </b>"+eventLabel);

            if (_debug)
            {
                Debug.Log(sb.ToString());
            }
        }
    }
}
