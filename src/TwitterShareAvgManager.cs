/*
 * Opens the tweet intent page in the browser with empty text and English as the language, escaping
 * each query value.
 */
using UnityEngine;

public class TwitterShareAvgManager : MonoBehaviour
{
    const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
    const string TWEET_LANGUAGE = "en";

    public void Share()
    {
        ShareOnTwitter(string.Empty);
    }

    void ShareOnTwitter(string textToDisplay)
    {
        Application.OpenURL(TWITTER_ADDRESS +
            "?text=" + WWW.EscapeURL(textToDisplay) +
            "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
    }
}
