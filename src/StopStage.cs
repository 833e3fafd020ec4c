/*
 * Detects a finished park. Once both StopCube zones have each held a vehicle for over a second,
 * the stage's yaw is compared with that of the vehicle cube2 saw. If they agree within 20 degrees,
 * the game stops, a win is flagged and a WinMenu prefab is added under tk2dUIManager.
 */
using UnityEngine;

public class StopStage : MonoBehaviour {

    public StopCube cube1;
    public StopCube cube2;
    public bool isShowCube ;
    private bool winOver;
    private string notice;
	// Use this for initialization
	void Start () 
	{
        if (!isShowCube)
        {
            cube2.renderer.enabled = false;
            cube1.renderer.enabled = false;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (!winOver&&!GameData.isGameOver&&cube1.time > 1&&cube2.time>1)
        {
            float subAngle = Mathf.Abs( transform.eulerAngles.y - cube2.hitObject.transform.eulerAngles.y);
            // Yaw wraps at 360, so 355 against 5 gives a difference of 350 and still counts as
            // aligned.
            if (subAngle < 20 || subAngle > 340)
            {
                // winOver keeps the win from firing again on later frames.
                winOver = true;
                GameData.isStop = true;
                GameData.isWin = true;
                GameObject managerUI = GameObject.Find("tk2dUIManager");
             
                GameObject winMenu = (GameObject)Instantiate(Resources.Load("Prefab/WinMenu"));
                winMenu.transform.parent = managerUI.transform;
            }
        }
	}

    void OnGUI()
    { 
    }
		
}
