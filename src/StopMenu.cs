/*
 * Pause menu driven by a tk2d toggle button. Turning the toggle off sets GameData.isStop and
 * scales the menu in with iTween. Turning it on shrinks the menu to zero, clears isStop and
 * deactivates the object. Start wires up the buttons and hides the menu.
 */
using UnityEngine;

public class StopMenu : MonoBehaviour {

    public tk2dUIItem continueButton;
    public tk2dUIItem chooseButton;
    public tk2dUIItem retryButton;
    public tk2dUIItem backButton;
    public tk2dSprite textSprite;
    public tk2dUIToggleButton stopButton;
	// Use this for initialization
	void OnEnable () {
	}
	void OnDisable()
	{
	}
	void Start () {
        continueButton.OnClick+=ContinueGame;
        retryButton.OnClick += OnReset;
        backButton.OnClick += GameData.LoadStartSurface;
        chooseButton.OnClick += GameData.LoadChooseLevel;
        stopButton.OnToggle += OnStopToggle;
        transform.localScale = new Vector3(0, 0, 1);
        gameObject.active = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnReset()
    {
        GameData.Reset();
        Application.LoadLevel(Application.loadedLevelName);
    }
    public void Show()
    {
        // Starting from zero scale lets the easeOutBack tween grow the menu to full size over 0.3
        // seconds.
        transform.localScale = new Vector3(0,0, 1);
        GameData.isStop = true;
      iTween.ScaleTo(gameObject, iTween.Hash("name", "stopmenu", "time", 0.3, "x", 1, "y", 1, "EaseType", "easeOutBack"));
    }
    void OnStopToggle(tk2dUIToggleButton button)
    {
        // Turned off pauses the game and shows the menu; turned back on hides it.
        if (button.IsOn)
        {
            Hide();
        }
        else
        {
            // Hide leaves the object inactive, so it is reactivated before scaling back in.
            gameObject.active = true;
            Show();
        }
    }
    void ContinueGame()
    {
        // Continuing only switches the pause toggle back on, the state that OnStopToggle maps to
        // Hide.
        stopButton.IsOn = true; 
    }

    public void Hide()
    {
        transform.localScale = new Vector3(0, 0, 1);
        GameData.isStop = false; 
        gameObject.active = false;
    }
}
