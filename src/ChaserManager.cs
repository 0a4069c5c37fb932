using UnityEngine;

public class ChaserManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 selfCurrentPos=this.gameObject.transform.position;
		
		// Tracks only the player's X; the chaser keeps its own height and depth.
		Vector3 playerCurrentPos=new Vector3(GameConfig.PlayerReal.transform.position.x,selfCurrentPos.y,selfCurrentPos.z);
		
		this.gameObject.transform.position=playerCurrentPos;
	}
}
