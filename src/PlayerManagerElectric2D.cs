/*
 * Adds player control to the automated electric mover. After a start-up period with input ignored,
 * each space press or left click flips the heading, unless the game is paused or the click is near
 * the pause button. Each flip also scores by the distance to the deployer's next target. Update
 * stops entirely while GameConfig.DoUpdate is false; otherwise input is handled before base
 * movement, so a flip moves the player the same frame.
 */
using System.Collections;

using UnityEngine; 
public class PlayerManagerElectric2D : PlayerManagerElectric2DAutomated {
    private const float DISTANCE_SENSITIVE_TOUCH=50; //必须触屏50像素区域内才有反应
    private Direction _lastGyroDirection;
    private Direction _newGyroDirection;
    private float zOrigin;
    /// <summary>
    /// pause manager 在unity 预设中制定即可。
    /// </summary>
    public Transform pauseManagerTransform;
    private AssemblyCSharpfirstpass.GameEventsDeployerElectric2d deployer;
    private bool _processInput=true;
    
    private float playerToTargetDist;
    private float zForce=1f;

    // Use this for initialization

    protected override void Start () {
        base.Start();
        zOrigin=this.gameObject.transform.position.z;
        GameConfig.PlayerReal=this.gameObject;
        //短暂无视触屏输入，期间来离开开始界面
        StartCoroutine(SetIsProcessInputForSeconds(false,GameConfig.PLAYER_INPUT_INVALID_TIME));

        // The as cast yields null for any other deployer type, and CheckScore reads this field on
        // every flip.
        deployer=GameConfig.GameEventsDeployer as AssemblyCSharpfirstpass.GameEventsDeployerElectric2d;
    }

    /// <summary>
    /// Sets the flag, waits, then stores its negation rather than the prior value; Start passes
    /// false, so input is ignored for PLAYER_INPUT_INVALID_TIME and then turned on.
    /// </summary>
    public IEnumerator SetIsProcessInputForSeconds(bool isProcessInput, float sec){
        _processInput=isProcessInput;

        yield return new WaitForSeconds(sec);

        _processInput=!isProcessInput;
    }

    // Update is called once per frame
    protected override void Update () {
        if(!GameConfig.DoUpdate){
            return;
        }
        
        SwitchDirectionTouch();

        base.Update();
    }

    public void SwitchDirectionTouch(){
        if(_processInput && !GameConfig.IsPaused && !IsTouchNearPauseButton()){
            if(Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0) ){
                // The current agent is set to the real player before the flip and the score check.
                GameConfig.CurrentAgent=GameConfig.PlayerReal;
                SwitchDirection();
                //分数变化
                CheckScore();
            }
        }
    }

    private void CheckScore(){
        playerToTargetDist=Vector3.Distance(GameConfig.PlayerReal.transform.position,
                                            deployer.GetNextTargetPosition());

        bool isOn=ScoreLogicManagerElectric2D.ChangeScore(playerToTargetDist,deployer.gameEvents,deployer.nextGameEvent); 
        // userScore goes up by one only when ChangeScore returns true; a miss adds nothing.
        deployer.userScore+=isOn?1:0;
    }

    private bool IsTouchNearPauseButton(){
        // Takes the 3D distance between the mouse position and the pause transform's position, so
        // a press is ignored when this is under 50.
        if(Vector3.Distance(Input.mousePosition,pauseManagerTransform.position)<DISTANCE_SENSITIVE_TOUCH){
            return true;
        }
        return false;
    }

}
