using UnityEngine;

/// <summary>
/// Follows the player in X and Y and keeps its own Z so it stays behind.
/// </summary>
public class BackgroundManager : MonoBehaviour {

	public GameObject Player;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 selfCurrentPos=this.gameObject.transform.position;
		
		Vector3 playerCurrentPos=new Vector3(Player.transform.position.x,Player.transform.position.y,selfCurrentPos.z);
		
		this.gameObject.transform.position=playerCurrentPos;

	}
}
