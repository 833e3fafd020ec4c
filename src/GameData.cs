using UnityEngine;

/// <summary>
/// Game state shared by the scripts; Back and Choose level go through the loading scene.
/// </summary>
public static class GameData {

	public static bool isStop;
	public static bool isWin;
	public static bool isGameOver;

	public static void Reset()
	{
		isStop = isWin = isGameOver = false;
	}
	public static void LoadStartSurface()
	{
		Load("StartSurface");
	}
	public static void LoadChooseLevel()
	{
		Load("ChooseLevel");
	}
	static void Load(string sceneName)
	{
		Reset();
		changeScene.changeSceneName = sceneName;
		Application.LoadLevel("changeScene");
	}
}
