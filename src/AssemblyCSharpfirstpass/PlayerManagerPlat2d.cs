/*
 * Drives the platformer player. Each frame, the W/S keys or a zRight/zLeft gyro swipe move the
 * player vertically at 22 units per second, and then it always drifts right at 20 units per
 * second. Start saves the original body and trail colours, which the collision flash later
 * restores, and registers the object as GameConfig.PlayerReal. Any collision reports the hit
 * object to the score manager; an obstacle also triggers a short colour flash, and objects with
 * matching box names are destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections; 

namespace AssemblyCSharpfirstpass
{
	public class PlayerManagerPlat2d:PlayerManager
	{
		public static Vector3 PLAYER_SPEED_X=new Vector3(20 ,    0   ,   0);
		public static Vector3 PLAYER_SPEED_Y=new Vector3(0  ,    22  ,   0);
		
		private Color _playerOriginColor;
		private Color _playerOriginColorTrail;
		private float _angleSpeed=1;
		
		private Color _colorTarget=Color.blue;
		private Color _colorTargetTrail=Color.cyan;
		
		// Use this for initialization
		public void Start () {
			_playerOriginColor=this.gameObject.renderer.material.color;
			_playerOriginColorTrail=this.gameObject.GetComponent<TrailRenderer>().renderer.material.color;
			
			GameConfig.PlayerReal=this.gameObject;
		}
		
		public void Update () {
			DealWithUserInput ();
			DealWithConstantTranslation();
		}
		
		private void UpdateRotationXSelf(){
			this.gameObject.transform.RotateAround (Vector3.right, _angleSpeed*Time.deltaTime);
		}
		
		private void DealWithUserInput(){
			Vector3 posCurrent=this.gameObject.transform.position;
			Vector3 posUpdated=posCurrent;
			
			// If both directions are active, the up and down steps cancel out and the player keeps
			// its height.
			if(Input.GetKey(KeyCode.W) || GameConfig.GyroController.DirOfSwipeGyro==Direction.zRight){
				posUpdated+=Time.deltaTime * PLAYER_SPEED_Y;
			}
			
			if(Input.GetKey(KeyCode.S) || GameConfig.GyroController.DirOfSwipeGyro==Direction.zLeft){
				posUpdated-=Time.deltaTime * PLAYER_SPEED_Y;
			}
			
			// Moves outside the band inset by the player's Y scale are dropped, not clamped, so
			// the player keeps its old height that frame; e.g. with a minimum of 0 and scale 1,
			// any step below y=1 is ignored.
			if(posUpdated.y >= GameConfig.GLOBAL_MIN_POS_Y+this.gameObject.transform.localScale.y){
				if(posUpdated.y <= GameConfig.GLOBAL_MAX_POS_Y-this.gameObject.transform.localScale.y){
					ChangePosition(posUpdated);
				}
			}
		}
		
		private void ChangePosition(Vector3 newPos){
			this.gameObject.transform.position=newPos;
		}
		
		/// <summary>
		/// Runs after the vertical step and is never bounds-checked.
		/// </summary>
		private void DealWithConstantTranslation(){
			this.gameObject.transform.position+= Time.deltaTime * PLAYER_SPEED_X;
		}
		
		private void OnCollisionEnter(Collision col){
			Debug.Log("col.gameObject.tag = "+ col.gameObject.tag);
			
			if(col.gameObject.tag=="Obstacle"){
				StartCoroutine(ColorifyPlayerCollision());
			}	
			
			// The score is updated for every collision, whatever the tag, before the hit object is
			// destroyed.
			GameConfig.ScoreGUIManager.ChangeScoreAccordingToGameObject(col.gameObject);
			if(ShouldDestroy(col.gameObject)){//挡板可以毁灭
				GameObject.Destroy(col.gameObject);	
			}
		}
		
		/// <summary>
		/// The body colour ping-pongs toward blue in 0.2 s cycles while the trail turns cyan at
		/// once; after one second, both go back to the colours saved in Start.
		/// </summary>
		private  IEnumerator ColorifyPlayerCollision(){
			iTween.ColorTo(this.gameObject,iTween.Hash("color",_colorTarget,"loopType",iTween.LoopType.pingPong,"time",0.2f));
			this.gameObject.GetComponent<TrailRenderer>().renderer.material.color=_colorTargetTrail;
			
			yield return new WaitForSeconds(1f);
			
			iTween.ColorTo(this.gameObject,iTween.Hash("color",_playerOriginColor,"time",0.2f));
			this.gameObject.GetComponent<TrailRenderer>().renderer.material.color=_playerOriginColorTrail;
		}
		
		private bool ShouldDestroy(GameObject gameObject){
			string[] arr={"RotatingBox","DropDownBox","BoxStar"};
			for(int i=0;i<arr.Length;++i){
				// Case-insensitive substring match, so a name like "DropDownBox(Clone)" also
				// counts.
				if(gameObject.name.ToLower().Contains(arr[i].ToLower())){
					return true;
				}
			}
			
			return false;
		}
	}
}
