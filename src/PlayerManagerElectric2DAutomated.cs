/*
 * Moves an object across the XY plane along a heading that is turningAngle degrees about Z from
 * +X, at PLAYER_MOVE_SPEED_ELECTRIC_2D per second. SwitchDirection mirrors the angle, e.g. 45 to
 * -45, and keeps the rotation in step.
 */
using UnityEngine;

public class PlayerManagerElectric2DAutomated : PlayerManager {
	private Vector3 _vForward;

	public float turningAngle=45;
	protected virtual void Start () {
		GameConfig.PlayerAutomated=this.gameObject;
		// 初始方向向右
		this.gameObject.transform.rotation = Quaternion.AngleAxis(turningAngle, new Vector3(0,0,1));
	}

	public void SwitchDirection(){
		turningAngle=-turningAngle;
		this.gameObject.transform.rotation= Quaternion.AngleAxis(turningAngle, new Vector3(0,0,1));
	}

	public void SetTurningAngle(float f){
		turningAngle=f;
		this.gameObject.transform.rotation= Quaternion.AngleAxis(turningAngle, new Vector3(0,0,1));    
	}

	protected virtual void Update () {
		// For 45 degrees the unit heading is about (0.707, 0.707, 0).
		_vForward= Quaternion.AngleAxis(turningAngle, new Vector3(0,0,1))
			* new Vector3(1,0,0); 
		base.transform.position+=_vForward * Time.deltaTime* GameConfig.PLAYER_MOVE_SPEED_ELECTRIC_2D;

	}
}
