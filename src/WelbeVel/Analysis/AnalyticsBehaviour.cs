using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Analysis
{
    /// <summary>
    /// Sends one analytics event built from the serialized category, action, ad type and level
    /// name, at Start, on a linked button click, or through Click.
    /// </summary>
    public class AnalyticsBehaviour : MonoBehaviour
    {
        IAnalyticsEvents _analyticsEvents;

    #region Serialized Fields
        /*
        *   Choose if send on start
        */
        [Header("Should Send Event on Start")]
        [SerializeField]
        private bool _onStart = false;
        /*
        *   See the Button if there is any, rather click from code
        */
        [SerializeField]
        [Header("The button it response to")]
        private Button _button;
        /*
        *   You can choose the Category of your event from GA
        */
        [Header("The Category")]
        [SerializeField]
        private CategoryType _category;
        /*
        *   It's good to determines which action type of your event to be categorized from GA
        */
        [Header("The Action")]
        [SerializeField]
        private ActionType _actionType;
        /*
        *   If you would send ads, here you can determine which type of ad@GA
        */
        [SerializeField]
        [Header("Works only when you choose the ad category")]
        private AdType _adType;
        /*
        *   If you wants to get the level informations
        */
        [Header("Works only when you choose the level category")]
        [SerializeField]
        private string _levelName = string.Empty;
    #endregion

    #region MonoBehaviour functions
        void OnEnable()
        {
            // Adding on enable and removing on disable keeps a single listener across re-enables
            // and stops a disabled object from sending.
            if (_button != null)
            {
                _button.onClick.AddListener(onClick);
            }
        }

        void OnDisable()
        {
            if (_button != null)
            {
                _button.onClick.RemoveListener(onClick);
            }
        }

        void Start()
        {
            // Looked up in Start because Instance is only set once AnalyticsManager.Awake has run.
            if (_analyticsEvents == null)
            {
                // The instance
                _analyticsEvents = AnalyticsManager.Instance.GetComponent<AnalyticsManager>();
            }
            // Start runs once per object, so re-enabling does not resend.
            if (_onStart) onClick(); // Send EVENT
        }
    #endregion

        /*
        * Click - you can start from  here
        */
        public void Click()
        {
            onClick();
        }

        /*
        * onClick bind to the Start or Click this function
        */
        void onClick()
        {
            // Choose call from the category
            switch (_category)
            {
                // Unknown sends nothing; the level name matters only for Level and the ad type
                // only for AD.
                case CategoryType.Unknown:
                    break;
                case CategoryType.Game:
                    SendGame();
                    break;
                case CategoryType.Level:
                    SendLevel();
                    break;
                case CategoryType.AD:
                    SendAd();
                    break;
                case CategoryType.IAP:
                    SendIAP();
                    break;
            }

        }

        /*
        * SendGame 
        */
        void SendGame()
        {
            _analyticsEvents.SendGameEvent(_actionType);
        }

        /*
        * SendLevel 
        */
        void SendLevel()
        {
            _analyticsEvents.SendLevelEvent(_actionType, _levelName);
        }

        /*
        * SendAd 
        */
        void SendAd()
        {
            _analyticsEvents.SendADEvent(_actionType, _adType);
        }

        /*
        * SendIAP 
        */
        void SendIAP()
        {
            _analyticsEvents.SendIAPEvent(_actionType);
        }
    }
}
