/*
 * Copies the y positions of the scene objects named GroundUp and GroundDown into GameConfig's
 * global vertical bounds, replacing the defaults 10 and 0.
 */
using UnityEngine;

namespace AssemblyCSharpfirstpass
{
    public class GameSetupInitializerPlat2D : MonoBehaviour
    {
        // Use this for initialization
        private void Start()
        {
            GameConfig.GLOBAL_MAX_POS_Y = GameObject.Find("GroundUp").transform.position.y;
            GameConfig.GLOBAL_MIN_POS_Y = GameObject.Find("GroundDown").transform.position.y;
        }
    }
}
