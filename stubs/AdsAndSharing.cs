// Stand-in for the ads, sharing and promo-code plug-in (outside code): called members only. Ads show
// nothing; sharing and more-games hand their URL to Application.OpenURL; a promo code never unlocks
// anything.
using System.Collections.Generic;
using UnityEngine;

namespace BalaTMGameSetupOct
{
    public class gameConfigs
    {
        public const string MENU_page = "MENU", INGAME_page = "INGAME", LEVELCOMPLETE_page = "LEVELCOMPLETE", LEVELFAIL_page = "LEVELFAIL";
        public const string NoAdsDone = "NoAdsDone";
        public static gameConfigs mee = new gameConfigs();

        public void runActions(string page) => Debug.Log("ads for page " + page + ": none shown");
        public static void moreGames() => Application.OpenURL("http://bribevia.example/apps/moregames/");
        public void shareWhatsapp(string message) => Application.OpenURL("whatsapp://send?text=" + WWW.EscapeURL(message));
        public void shareTwitter(string message) => Application.OpenURL("https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(message));
        public void shareFBMessenger(string message) => Application.OpenURL("fb-messenger://share?link=" + WWW.EscapeURL(message));
        public void usePromoCode(string title, string code) => Debug.Log("promo code " + code + " not accepted");
    }

    public static class GameConfigs2015
    {
        public static void shareNew() => Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + WWW.EscapeURL("http://bribevia.example/apps/moregames/"));
    }
}

public class TapjoyEvent { }
public class TapjoyEventRequest { }

public static class TapjoyPlugin
{
    public static void RequestTapjoyConnect(string appID, string secretKey, Dictionary<string, object> flags) =>
        Debug.Log("offer wall not connected");
}

// Stand-in for the in-game log viewer: it draws nothing.
public class Reporter : MonoBehaviour
{
    public void OnGUIDraw() { }
}
