using UnityEngine;

public class FacebookShareManager : MonoBehaviour
{
    const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
    const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";

    public void Share()
    {
        ShareOnFacebook();
    }

    void ShareOnFacebook()
    {
        // The message is read from GameConfig.Score when the share runs, so it reflects the score
        // at that moment.
        string message = GameConfig.Score.GetShareMessage();
        string link = "www.game-site.example/syncseven.html";
        string linkName = "SyncSeven Game";
        string linkCaption = "SyncSeven is game to enchante your visual perception and music taste!";
        string linkDescription = message;
        string picture = "www.game-site.example/assets/img/SyncSevenApp.png";
        string redirectUri = "http://www.facebook.com/";

        Application.OpenURL(FACEBOOK_URL +
            "?app_id=" + FACEBOOK_APP_ID +
            "&link=" + WWW.EscapeURL(link) +
            "&name=" + WWW.EscapeURL(linkName) +
            "&caption=" + WWW.EscapeURL(linkCaption) +
            "&description=" + WWW.EscapeURL(linkDescription) +
            "&picture=" + WWW.EscapeURL(picture) +
            "&redirect_uri=" + WWW.EscapeURL(redirectUri)
            );
    }
}
