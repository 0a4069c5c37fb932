/*
 * A level cell that sets its target scene to LevelElectric2D. When a ghost object is assigned, the
 * cell moves to the ghost's position over 2.5 seconds. A click logs levelId and then runs the base
 * scene transition.
 */
using UnityEngine;

public class UiLevelCellControllerElectric2D : UiTransitionController
{
    public int levelId;
    public GameObject ghost;

    // Use this for initialization
    void Start()
    {
        Debug.Log("Start levelId" + levelId);
        NewScene = "LevelElectric2D";

        if (ghost != null)
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", ghost.transform.position, "time", 2.5f));
        }
    }

    void OnMouseDown()
    {
        Debug.Log("levelId" + levelId);
        base.OnMouseDown();
    }
}
