/*
 * Registers itself in GameConfig, fills its Text from the current level's endOfLevelMsg, and
 * starts hidden until SetActiveSelf(true) is called. Requires GameConfig.CurrentLevelXml to be set
 * before Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndOfLevelMsgController : MonoBehaviour
{
    // Use this for initialization

    private void Start()
    {
        GameConfig.EndOfLevelMsgController = this;
        gameObject.GetComponent<Text>().text = GameConfig.CurrentLevelXml.endOfLevelMsg;
        SetActiveSelf(false);
    }

    public void SetActiveSelf(bool isActive)
    {
        gameObject.SetActive(isActive);
    }
}
