/*
 * Opens the tweet intent page in the browser, prefilled with the current score's share message;
 * the text and language query values are both URL-escaped.
 */
using UnityEngine;

public class TwitterShareManager : MonoBehaviour
{
   const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
   const string TWEET_LANGUAGE = "en";

   public void Share()
   {
       ShareOnTwitter(GameConfig.Score.GetShareMessage());
   }

   void ShareOnTwitter(string textToDisplay)
   {
       Application.OpenURL(TWITTER_ADDRESS +
           "?text=" + WWW.EscapeURL(textToDisplay) +
           "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
   }
}
