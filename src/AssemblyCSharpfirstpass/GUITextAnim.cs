/*
 * Provides a coroutine that, once run through StartCoroutine, waits the given seconds and then
 * deactivates the passed GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace AssemblyCSharpfirstpass
{
    public static class GUITextAnim
    {
        public static IEnumerator DisableGuiAfterSeconds(GameObject guiTextGameObject, float sec)
        {
            yield return new WaitForSeconds(sec);

            guiTextGameObject.SetActive(false);
        }
    }

}
