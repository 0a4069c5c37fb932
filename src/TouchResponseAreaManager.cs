/*
 * When clicked, tells the real player's PlayerManagerElectric2D to switch direction. The component
 * is looked up once at Start through GameConfig.PlayerReal.
 */
using UnityEngine;

public class TouchResponseAreaManager : MonoBehaviour
{
    private PlayerManagerElectric2D playerManager;

    void Start()
    {
        playerManager = GameConfig.PlayerReal.GetComponent<PlayerManagerElectric2D>();
    }

    #region OnMouseDown
    public void OnMouseDown()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            playerManager.SwitchDirectionTouch();
        }

        playerManager.SwitchDirectionTouch();
    }
    #endregion
}
