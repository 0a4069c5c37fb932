/*
 * Static helpers that tween colours with iTween. For sprites, they read the SpriteRenderer's
 * current colour and tween a value toward the target. For other objects, they use iTween.ColorTo.
 * One argument Hashtable and one renderer reference are shared by every call and overwritten each
 * time, so the arguments are filled in just before each tween starts.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharpfirstpass
{
    public class ColorAnimator
    {
        private static SpriteRenderer targetSpriteRenderer;

        /// <summary>
        /// Created once with the four keys that iTween.ValueTo needs; SetNewColor only replaces the
        /// values.
        /// </summary>
        private static Hashtable tweenHash = initTweenHash();

        private static Hashtable initTweenHash()
        {
            Hashtable newTween = new Hashtable();
            newTween.Add("from", null);
            newTween.Add("to", null);
            newTween.Add("time", null);
            newTween.Add("onupdate", null);

            return newTween;
        }

        public static void ColorSpritesWithTag(string tag, Color colorTo, float duration)
        {
            GameObject[] gameObjs = GameObject.FindGameObjectsWithTag(tag);
            for (int i = 0; i < gameObjs.Length; i++)
            {
                SetNewColor(gameObjs[i], colorTo, duration);
            }
        }

        public static void ColorSprite(GameObject go, Color colorTo, float duration)
        {
            SetNewColor(go, colorTo, duration);
        }

        public static void SetNewColor(GameObject go, Color colorTo, float duration)
        {
            // go must have a SpriteRenderer, and the tween starts from that renderer's present
            // colour.
            targetSpriteRenderer = go.GetComponent<SpriteRenderer>();

            tweenHash["from"] = targetSpriteRenderer.color;
            tweenHash["to"] = colorTo;
            tweenHash["time"] = duration;
            // iTween sends each interpolated colour to a method named OnColorUpdated on the target
            // object, and that method must apply the colour.
            tweenHash["onupdate"] = "OnColorUpdated";

            iTween.ValueTo(targetSpriteRenderer.gameObject, tweenHash);
        }

        public static void ColorObjectsWithTag(string tag, Color color, float duration)
        {
            GameObject[] gameObjs = GameObject.FindGameObjectsWithTag(tag);
            for (int i = 0; i < gameObjs.Length; i++)
            {
                iTween.ColorTo(gameObjs[i], iTween.Hash("color", color, "time", duration));
            }
        }

    }
}
