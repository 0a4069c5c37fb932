/*
 * An automated mover registered as PlayerPathGenAgent that starts ahead of the player and freezes
 * whenever DoUpdate is false.
 */
using UnityEngine;

public class PlayerManagerElectric2DGenAgent : PlayerManagerElectric2DAutomated {
	// Use this for initialization
	protected override void Start () {
        base.Start();

		GameConfig.PlayerPathGenAgent=this.gameObject;

		//在生成轨迹时能够领先真正玩家一段距离以便判断分数
		Vector3 _v=Quaternion.AngleAxis(turningAngle, new Vector3(0,0,1))
			* new Vector3(1,0,0); 
		
		// Shifts the start point ahead along the starting heading by speed times
		// PATH_GEN_AGENT_LOOKAHEAD.
		transform.position+=_v * GameConfig.PLAYER_MOVE_SPEED_ELECTRIC_2D * GameConfig.PATH_GEN_AGENT_LOOKAHEAD;		
	}
	
	// Update is called once per frame
	protected override void Update () {
		if(!GameConfig.DoUpdate){
			return;
		}


		base.Update();
	
	}
}
