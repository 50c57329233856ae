/*
 * Declares the analytics calls the game makes for social, session, tutorial, level, stage,
 * purchase, trial and screen-view events. Analytics also has two string-based Level overloads not
 * declared here, so callers holding only this interface cannot use them.
 */
namespace LANVOLIX
{
    public interface IAnalytics
    {      
        void SocialClick(string label);
        void GameMonitoring(bool startedOrFinished);
        void Tutorial(string levelTag, string trackingevent, string label, float value);
        void Level(int levelTag, string trackingEvent, string label, int seconds);
        void Level(string levelTag, int levelnumber, string trackingEvent, string label, int seconds);
        void Stage(string trackinEvent, string label, int tag);
        void Commercial(string toPurchache);
        void SendView(string view);
        void EnteredMenuNoGame();
        void GameHide();
        void EnterednextDay(int daydiff); 
        void Trial(int levelTag, string trackingEvent, string label, int seconds);
    }
}
