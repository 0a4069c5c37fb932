using UnityEngine;
using AssemblyCSharpfirstpass;

public class SongUIManager : MonoBehaviour
{
    /// <summary>
    /// Set by the level map generators when an entry is created, and identifies the song this entry
    /// stands for.
    /// </summary>
    public LevelXml levelXml;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
