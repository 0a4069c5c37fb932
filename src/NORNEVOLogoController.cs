/*
 * Enables the object's Animator five seconds after start, so its animation begins only after that
 * delay.
 */
using UnityEngine;
using System.Collections;

public class NORNEVOLogoController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        StartCoroutine(ActivateAnim());
    }

    IEnumerator ActivateAnim()
    {
        yield return new WaitForSeconds(5.0f);
        gameObject.GetComponent<Animator>().enabled = true;

    }
}
