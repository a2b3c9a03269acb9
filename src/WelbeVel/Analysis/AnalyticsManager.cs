using UnityEngine;

namespace WelbeVel.Analysis
{
    public partial class AnalyticsManager : MonoBehaviour, IAnalyticsEvents
    {
        /// <summary>
        /// Read only when the backend is created in the first OnEnable, so changing it afterwards
        /// has no effect on logging.
        /// </summary>
        public bool DEBUG = false;
        IAnalytics _analytics;
        #region Properties
        static AnalyticsManager _instance = null;
        /// <summary>
        /// Null until a manager's Awake runs; AnalyticsBehaviour reads it in Start.
        /// </summary>
        public static AnalyticsManager Instance
        {
            get
            {
                return _instance;
            }
        }
        #endregion
        #region MonoBehaviour Functions
        /// <summary>
        /// The first manager to wake sets Instance; a later one, while that one lives, is destroyed.
        /// </summary>
        void Awake()
        {
            // to avoid duplication of the AnalysisManager itself
            if(_instance != null)
                Destroy(this);
            // singleton
            if(_instance == null)
            {
                _instance = this;
            }
            Debug.Log(_instance);
        }

        void OnEnable()
        {
            // Built once per manager and kept across disable and re-enable.
            if (_analytics == null)
            {
                _analytics = new GoogleUniversalAnalytics(DEBUG);
            }
            
            
        }
        #endregion
        #region IAnalyticsEvents
        /*
        * When you are sent game only activity with action type.
        * Be sure that your Action Type is predefined, if not so modify the ActionTYpe.cs file
        * Description : To send Game Category events you only need to set the action type.
        * FAQ about about Game at GA https://developers.google.com/analytics/devguides/collection/gajs/eventTrackerGuide#XSS
        */
        public void SendGameEvent(ActionType actionType)
        {
            // Send the event as game category event
            onSendEvent(CategoryType.Game, actionType, null);
        }

        /*
        * Send Level Event - with actionType and levelname, which needs extraparams
        * Description : To send Level Category events you need to set the action type and level name as event label
        * FAQ about about Level at GA https://developers.google.com/analytics/devguides/collection/gajs/eventTrackerGuide#XSS
        */
        public void SendLevelEvent(ActionType actionType, string levelName)
        {
            // LevelName needs to be sent so, we are using ExtraParams
            ExtraParams extraParams = new ExtraParams(levelName);
            onSendEvent(CategoryType.Level, actionType, extraParams);
        }

        /*
        *  Send AD Event
        * FAQ about about Level at GA https://developers.google.com/analytics/devguides/collection/gajs/eventTrackerGuide#XSS
        */
        public void SendADEvent(ActionType actionType, AdType adType)
        {
            // Type of ad
            ExtraParams extraParams = new ExtraParams(adType.ToString());
            // The ad type name travels as the event label, not in the category.
            onSendEvent(CategoryType.AD, actionType, extraParams);
        }

        /*
        *  Send IAP Event
        */
        public void SendIAPEvent(ActionType actionType)
        {
            onSendEvent(CategoryType.IAP, actionType, null);
        }

        /// <summary>
        /// Turns the category into the GA category string and picks the label; only AD supplies a
        /// label, so other categories send none.
        /// </summary>
        private void onSendEvent(CategoryType categoryType, ActionType actionType, ExtraParams extraParams)
        {
            // Will be passed as category in GA
            string category = string.Empty;
            // Will be passed as action in GA
            string action = actionType.ToString();
            // Only level category will have level name in its category
            string levelName = string.Empty;
            // Only AD category will have ad type as eventLabel
            string adType = string.Empty;
            switch (categoryType)
            {
                // Unknown still sends, with an empty category.
                case CategoryType.Unknown:
                    break;
                case CategoryType.Level:
                    levelName = ReturnExtraParameters(extraParams, 0);
                    // Level "Forest" gives the category "Level : Forest".
                    category = string.Format("{0} : {1}", categoryType.ToString(), levelName);
                    break;
                case CategoryType.Game:
                    category = categoryType.ToString();
                    break;
                case CategoryType.AD:
                    adType = ReturnExtraParameters(extraParams, 0);
                    category = categoryType.ToString();
                    break;
                case CategoryType.IAP:
                    category = categoryType.ToString();
                    break;
            }
            SendEvent(category, action, adType);
        }
        #endregion
        #region private functions
        /*
        *   Description : - send event accroding to event label
        */
        private void SendEvent(string category, string action, string eventLabel)
        {
            // if event label is empty
            if (eventLabel == string.Empty)
            {
                //send event without event label
                SendEventToAnalytics(category, action);
            }
            // if event label is not empty
            if (eventLabel != string.Empty)
            {
                // send event with event label
                SendEventToAnalytics(category, action, eventLabel, -1);
            }
        }

        /*
        * SendEventToAnalytics send the event to UGAnalytics script
        */
        private void SendEventToAnalytics(string category, string action)
        {
            // Events are dropped while no backend exists, before this manager's first OnEnable;
            // callers pass -1 when there is no event value.
            if(_analytics != null)
                _analytics.SendEventToAnalytics(category, action, null, -1);
        }

        // With event label
        private void SendEventToAnalytics(string category, string action, string eventLabel)
        {
            if (_analytics != null)
                _analytics.SendEventToAnalytics(category, action, eventLabel, -1);
        }

        // With event value
        private void SendEventToAnalytics(string category, string action, string eventLabel, int eventValue = -1)
        {
            // A three-argument call binds to the overload above, since C# prefers the candidate
            // whose parameters need no default.
            if (_analytics != null)
                _analytics.SendEventToAnalytics(category, action, eventLabel, eventValue);
        }

        /*
        * ExtraParams this function helps to carry additional parameters - so far it is not neccessary but can be useful
        */
        private string ReturnExtraParameters(ExtraParams extraParams, int index)
        {
            string [] parameters = null;
            string returnParameter = string.Empty;

            // if having ExtraParams
            if (extraParams != null && extraParams.HasParameters)
            {
                parameters = extraParams.Parameters;
            }
            Debug.Log("@ReturnExtraParameters - parameters : " + parameters.Length);
            if (parameters != null)
            {
                // check if index is lesser than array
                if (parameters.Length < index)
                {
                    index = returnParameter.Length - 1;
                }

                // Callers here always ask for index 0.
                returnParameter = parameters[index];
            }

            Debug.Log("@ReturnExtraParameters - parameter : " + returnParameter);

            return returnParameter;
        }

        #endregion
    }
}
