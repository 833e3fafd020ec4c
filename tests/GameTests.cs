using UnityEngine;
using Xunit;

// The engine is one static world, so the tests share one class.
public class GameTests
{
	static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

	/// <summary>
	/// Steps at most the given number of frames, stopping early once until gives true. The 5 ms
	/// real sleep gives the ad server's background task time to answer.
	/// </summary>
	static void Run(int frames, Func<bool> until = null)
	{
		for (var i = 0; i < frames && until?.Invoke() != true; i++, Thread.Sleep(5)) Engine.Step();
	}

	/// <summary>
	/// With 0 frames, the car can be placed before any Start runs on the first Step.
	/// </summary>
	static Transform Level1(int frames = 1)
	{
		GameData.Reset();
		Example.Start();
		Run(frames);
		return GameObject.Find("Car").transform;
	}

	static bool Wins(float heading, float z = 0)
	{
		var car = Level1(0);
		(car.position, car.rotation) = (new(0, 1, z), Quaternion.Euler(0, heading, 0));
		Run(60);
		return GameData.isWin;
	}

	[Fact]
	public void ParkedSquareInBothZonesWinsAskewOrInOneZoneDoesNot()
	{
		Assert.True(Wins(355));
		Assert.Equal("tk2dUIManager", GameObject.Find("WinMenu(Clone)").transform.parent.name);
		Assert.False(Find<Renderer>("Cube1").enabled);
		// At z 2.5 the car's box spans 0.5 to 4.5, which overlaps Cube1 (0.25 to 1.75) but not
		// Cube2 (-1.75 to -0.25).
		Assert.False(Wins(30) || Wins(0, 2.5f));
		// At z -8 the car's box ends at -6, clear of both zones, so the next frame sends Cube1 its
		// exit.
		GameObject.Find("Car").transform.position = new(0, 1, -8);
		Run(1);
		Assert.Equal(0, Find<StopCube>("Cube1").time);
	}

	[Fact]
	public void PauseFreezesTheCarAndContinueResumesIt()
	{
		var car = Level1(0);
		var menu = GameObject.Find("StopMenu");
		Run(1);
		car.rigidbody.velocity = new(0, 0, 1);
		Find<tk2dUIToggleButton>("Pause").IsOn = false;
		Assert.True(menu.active && GameData.isStop);
		Run(2);
		// At 1 unit/s and 0.02 s per frame, -7.98 is one frame of travel from -8 over the two
		// frames run, and -7.96 below is one more.
		Assert.Equal(-7.98f, car.position.z, 4);
		Find<tk2dUIItem>("Continue").Click();
		Assert.False(menu.active || GameData.isStop);
		Run(2);
		Assert.Equal(-7.96f, car.position.z, 4);
	}

	[Fact]
	public void RetryClearsGameDataAndReloadsTheLevel()
	{
		var car = Level1();
		GameData.isWin = true;
		Find<tk2dUIItem>("Retry").Click();
		Assert.False(GameData.isWin);
		Assert.NotSame(car, GameObject.Find("Car").transform);
	}

	[Theory, InlineData("Back", "StartSurface"), InlineData("Choose", "ChooseLevel")]
	public void BackAndChooseGoThroughTheLoadingScreen(string button, string scene)
	{
		Level1();
		GameData.isWin = true;
		Find<tk2dUIItem>(button).Click();
		Assert.False(GameData.isWin);
		var text = Find<tk2dTextMesh>("Loading");
		// Progress gains 0.25 at the end of each Step, so LoadLevel runs on the fourth Step after
		// the request.
		Run(2);
		Assert.Equal("0.25", text.text);
		Run(2);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void WheelRestsOnTheGroundOrHangsAtFullSuspension()
	{
		Level1();
		var wheel = Find<wheelbang>("Wheel");
		var wheelCollider = wheel.CorrespondingCollider;
		Assert.Equal(wheelCollider.radius, wheel.transform.position.y, 4);
		wheelCollider.transform.position = new(0, 3, 0);
		Run(1);
		Assert.Equal(3 - wheelCollider.suspensionDistance, wheel.transform.position.y, 4);
	}

	[Fact]
	public void BannerLoadsAndAClickOpensOnlyWebLinks()
	{
		Level1();
		var banner = Find<UITexture>("Banner");
		Run(200, () => banner.mainTexture != null);
		Assert.Equal(Example.ads.image, ((Texture2D)banner.mainTexture).bytes);
		Assert.NotNull(GameObject.Find("housead"));
		(Application.openedURL, Example.ads.link) = (null, "market://details?id=1");
		banner.gameObject.SendMessage("OnClick");
		Run(100);
		Assert.Null(Application.openedURL);
		Example.ads.link = "https://example.com/";
		banner.gameObject.SendMessage("OnClick");
		Run(200, () => Application.openedURL != null);
		Assert.Equal(Example.ads.link, Application.openedURL);
	}
}
