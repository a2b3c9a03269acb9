/*
 * Typed analytics events: game, level, ad and IAP events each carry an ActionType, with ad events
 * also tagged by AdType and level events by name.
 */
namespace WelbeVel.Analysis
{
  public enum ActionType
  {
    Unknown = 0,
    Start = 1,
    End = 2
  }

  public enum AdType
  {
    Unknown = 0,
    Automatic = 1,
    User = 2
  }

  public enum CategoryType
  {
    Unknown = 0,
    Level = 1,
    Game = 2,
    AD = 3,
    IAP = 4
  }

  public interface IAnalyticsEvents 
  {
    void SendGameEvent(ActionType actionType);

    void SendLevelEvent(ActionType actionType, string levelName);

    void SendADEvent(ActionType actionType, AdType adType);

    void SendIAPEvent(ActionType actionType);
  }
}
