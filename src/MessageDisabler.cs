/*
 * Registers the assigned object as the shared paid-only message, hides it at start, and hides it
 * again whenever this object is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageDisabler : MonoBehaviour
{
    public GameObject objectToDisable;

    void Start()
    {
        GameConfig.PaidOnlyMsg = objectToDisable;
        GameConfig.PaidOnlyMsg.SetActive(false);
    }

    public void OnMouseDown()
    {
        GameConfig.PaidOnlyMsg.SetActive(false);
    }
}
