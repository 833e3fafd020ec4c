// The start, in Unity's place: builds each scene as its scene file would, and plays Level1 as a player would.
using UnityEngine;

public static class Example
{
	// A blank 300x250 RGB banner.
	public static readonly AdServer ads = new("https://example.com/", new byte[300 * 250 * 3]);

	/// <summary>
	/// Runs before Example is first used, so the proxy setting and the Build hook are in place
	/// before the first LoadLevel.
	/// </summary>
	static Example()
	{
		// The HttpClient in .NET reads this variable when it first builds its default proxy, so it
		// must be set before any WWW request is made.
		Environment.SetEnvironmentVariable("http_proxy", ads.address);
		// LoadLevel calls Build right after clearing the world, so a level's objects exist before
		// the next Step.
		Application.levelLoaded += Build;
	}

	public static void Start() => Application.LoadLevel("Level1");

	public static void Main()
	{
		Start();
		var car = GameObject.Find("Car").GetComponent<Rigidbody>();
		// Stops on a win or after about 500 frames (10 s at 0.02 s each), and the real sleep lets
		// ad downloads progress. From z -8 at 4 units/s, the car reaches z 0 after 2 s, about 100
		// frames.
		for (car.velocity = new(0, 0, 4); !GameData.isWin && Time.time < 10; Thread.Sleep(TimeSpan.FromSeconds(Time.deltaTime)))
		{
			// Brakes in the spot.
			if (car.transform.position.z >= 0) car.velocity = new(0, 0, 0);
			Engine.Step();
		}
		// Without a WinMenu clone, Find gives null and ?. leaves the parent name blank.
		Console.WriteLine($"won: {GameData.isWin}, win menu under {GameObject.Find("WinMenu(Clone)")?.transform.parent.name}");
	}

	/// <summary>
	/// Positions are world coordinates. The parent only links objects, for example for
	/// attachedRigidbody's upward search.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float y = 0, float z = 0)
	{
		var made = new GameObject(name);
		(made.transform.parent, made.transform.position) = (parent, new(0, y, z));
		return made;
	}

	/// <summary>
	/// Any level other than changeScene and Level1 is left empty.
	/// </summary>
	static void Build(string level)
	{
		if (level == "changeScene")
		{
			var loading = Make("Loading");
			loading.AddComponent<changeScene>().text = loading.AddComponent<tk2dTextMesh>();
		}
		if (level != "Level1") return;
		// A center of -0.5 and a height of 1 put the ground's top at y 0.
		Make("Ground", null, -0.5f).AddComponent<Collider>().size = new(100, 1, 100);
		var car = Make("Car", null, 1, -8);
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>().size = new(2, 1, 4);
		car.AddComponent<physicStop>();
		var wheelCollider = Make("WheelCollider", car.transform, 0.6f, -6.5f).AddComponent<WheelCollider>();
		(wheelCollider.radius, wheelCollider.suspensionDistance) = (0.4f, 0.3f);
		Make("Wheel", car.transform).AddComponent<wheelbang>().CorrespondingCollider = wheelCollider;
		var stage = Make("StopStage").AddComponent<StopStage>();
		StopCube Zone(string name, float z)
		{
			var zone = Make(name, stage.transform, 1, z);
			var box = zone.AddComponent<Collider>();
			(box.size, box.isTrigger) = (new(2.5f, 2, 1.5f), true);
			zone.AddComponent<Renderer>();
			return zone.AddComponent<StopCube>();
		}
		(stage.cube1, stage.cube2) = (Zone("Cube1", 1), Zone("Cube2", -1));
		var manager = Make("tk2dUIManager").transform;
		var menu = Make("StopMenu", manager).AddComponent<StopMenu>();
		tk2dUIItem Button(string name) => Make(name, menu.transform).AddComponent<tk2dUIItem>();
		(menu.continueButton, menu.chooseButton, menu.retryButton, menu.backButton) = (Button("Continue"), Button("Choose"), Button("Retry"), Button("Back"));
		menu.stopButton = Make("Pause", manager).AddComponent<tk2dUIToggleButton>();
		// The banner sits four levels below its UI root, which its Start renames.
		var banner = Make("UI Root");
		foreach (var name in new[] { "Camera", "Anchor", "Panel", "Banner" }) banner = Make(name, banner.transform);
		banner.AddComponent<UITexture>();
		banner.AddComponent<houseadnew>();
	}
}
