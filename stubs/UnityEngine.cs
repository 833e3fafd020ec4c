// Stand-in for the Unity engine: what the scripts call, in world space with box colliders, and a frame loop.
using System.Collections;
using System.Reflection;
using System.Text;
using NV = System.Numerics.Vector3;
using NQ = System.Numerics.Quaternion;

namespace UnityEngine;

public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

public struct Vector3(float x, float y, float z)
{
	public float x = x, y = y, z = z;
	public static Vector3 up => new(0, 1, 0);
	public static Vector3 operator +(Vector3 a, Vector3 b) => (NV)a + (NV)b;
	public static Vector3 operator -(Vector3 a, Vector3 b) => (NV)a - (NV)b;
	public static Vector3 operator -(Vector3 a) => -(NV)a;
	public static Vector3 operator *(Vector3 a, float d) => (NV)a * d;
	public static implicit operator NV(Vector3 v) => new(v.x, v.y, v.z);
	public static implicit operator Vector3(NV v) => new(v.X, v.Y, v.Z);
}

public struct Quaternion
{
	NQ q;
	public static Quaternion Euler(float x, float y, float z) => new() { q = NQ.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180) };
	public static Quaternion operator *(Quaternion a, Quaternion b) => new() { q = a.q * b.q };
	public static Vector3 operator *(Quaternion a, Vector3 v) => NV.Transform(v, a.q);
	public Vector3 eulerAngles => new(Degrees(MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1))),
		Degrees(MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y))),
		Degrees(MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z))));
	static float Degrees(float radians) => (radians * 180 / MathF.PI + 360) % 360;
}

public static class Mathf { public static float Abs(float f) => Math.Abs(f); }

public static class Time { public static float time, deltaTime = 0.02f, fixedDeltaTime = 0.02f; }

public static class Screen { public static int width = 800; }

public class Object
{
	public virtual string name { get; set; }
	/// <summary>
	/// Makes an empty object with (Clone) added to the name, while Unity copies the original and
	/// its components.
	/// </summary>
	public static Object Instantiate(Object original) => new GameObject(original.name + "(Clone)");
}

public class GameObject : Object
{
	internal static List<GameObject> world = new();
	internal List<Component> components = new();
	public bool active = true;
	public Transform transform;
	public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); world.Add(this); }
	public T AddComponent<T>() where T : Component, new() { var component = new T { gameObject = this }; components.Add(component); return component; }
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public static GameObject Find(string name) => world.FirstOrDefault(o => o.active && o.name == name);
	/// <summary>
	/// Missing methods are skipped silently, while Unity by default logs an error when nothing
	/// receives the message.
	/// </summary>
	public void SendMessage(string methodName, object value = null) { foreach (var component in components.ToArray()) Engine.Call(component, methodName, value); }
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public Renderer renderer => GetComponent<Renderer>();
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
	public Transform parent;
	/// <summary>
	/// Positions are world positions only, so moving a parent leaves its children where they are,
	/// unlike Unity.
	/// </summary>
	public Vector3 position, localScale = new(1, 1, 1);
	public Quaternion rotation = Quaternion.Euler(0, 0, 0);
	public Vector3 eulerAngles => rotation.eulerAngles;
	public Vector3 up => rotation * Vector3.up;
	public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
}

public class Renderer : Component { public bool enabled = true; }

public class Rigidbody : Component { public Vector3 velocity, angularVelocity; public bool isKinematic; }

public class Collider : Component
{
	public Vector3 center, size;
	public bool isTrigger;
	internal HashSet<Collider> touching = new();
	public Rigidbody attachedRigidbody
	{
		get
		{
			for (var t = transform; t != null; t = t.parent) if (t.rigidbody != null) return t.rigidbody;
			return null;
		}
	}
	internal NV worldCenter => transform.TransformPoint(center);
	/// <summary>
	/// Boxes are compared axis-aligned, ignoring rotation and scale, unlike Unity's box colliders.
	/// </summary>
	internal bool Meets(NV otherCenter, NV otherSize) => NV.LessThanOrEqualAll(NV.Abs(worldCenter - otherCenter) * 2, (NV)size + otherSize);
}

public class WheelCollider : Collider { public float suspensionDistance, radius, steerAngle, rpm; }

public struct RaycastHit { public Vector3 point; }

public static class Physics
{
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
	{
		hit = default;
		var found = false;
		// Triggers are skipped here, while Unity's raycasts hit them by default.
		foreach (var box in Engine.All<Collider>().Where(c => !c.isTrigger && !c.Meets(origin, NV.Zero)))
		{
			NV half = (NV)box.size / 2, t1 = (box.worldCenter - half - (NV)origin) / direction, t2 = (box.worldCenter + half - (NV)origin) / direction;
			NV near = NV.Min(t1, t2), far = NV.Max(t1, t2);
			float enter = MathF.Max(MathF.Max(near.X, near.Y), near.Z), exit = MathF.Min(MathF.Min(far.X, far.Y), far.Z);
			if (enter >= 0 && enter <= exit && enter <= distance) (distance, hit.point, found) = (enter, origin + direction * enter, true);
		}
		return found;
	}
}

public class YieldInstruction { internal virtual bool keepWaiting => false; }

public class WaitForSeconds(float seconds) : YieldInstruction
{
	readonly float end = Time.time + seconds;
	internal override bool keepWaiting => Time.time < end;
}

public class AsyncOperation : YieldInstruction
{
	public float progress;
	internal string level;
	internal override bool keepWaiting => progress < 1;
}

public class WWW(string url) : YieldInstruction
{
	static readonly HttpClient client = new();
	readonly Task<byte[]> bytes = client.GetByteArrayAsync(url);
	internal override bool keepWaiting => !bytes.IsCompleted;
	public string text => Encoding.UTF8.GetString(bytes.Result);
	/// <summary>
	/// Keeps the raw bytes, while Unity decodes JPG or PNG data into the texture.
	/// </summary>
	public void LoadImageIntoTexture(Texture2D texture) => texture.bytes = bytes.Result;
}

public class Texture : Object { }

public enum TextureFormat { RGB24 }

public class Texture2D : Texture
{
	public byte[] bytes;
	public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
}

public static class Resources
{
	// No prefab ships: an empty, inactive object stands in.
	public static Object Load(string path) => new GameObject(path[(path.LastIndexOf('/') + 1)..]) { active = false };
}

public static class Application
{
	public static string loadedLevelName, openedURL;
	public static event Action<string> levelLoaded;
	internal static AsyncOperation loading;
	/// <summary>
	/// Unloads and builds the new level at once, while Unity finishes the load after the current
	/// frame.
	/// </summary>
	public static void LoadLevel(string name)
	{
		foreach (var o in GameObject.world) o.active = false;
		GameObject.world.Clear();
		loadedLevelName = name;
		levelLoaded?.Invoke(name);
	}
	public static AsyncOperation LoadLevelAsync(string name) => loading = new AsyncOperation { level = name };
	/// <summary>
	/// Only records the URL, while Unity hands it to the system to open.
	/// </summary>
	public static void OpenURL(string url) => openedURL = url;
}

public class MonoBehaviour : Component
{
	internal bool started;
	public static void print(object message) => Console.WriteLine(message);
	public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
}

public static class Engine
{
	static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new();

	internal static T[] All<T>() => GameObject.world.Where(o => o.active).SelectMany(o => o.components.OfType<T>()).ToArray();

	internal static void Call(object target, string method, object value = null)
	{
		var found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		found?.Invoke(target, found.GetParameters().Length > 0 ? [value] : null);
	}

	internal static void Run(MonoBehaviour owner, IEnumerator routine)
	{
		if (routine.MoveNext()) routines.Add((owner, routine));
	}

	// One frame, run by the host.
	public static void Step()
	{
		Time.time += Time.deltaTime;
		foreach (var behaviour in All<MonoBehaviour>().Where(b => !b.started)) { behaviour.started = true; Call(behaviour, "Start"); }
		// Bodies only move by their velocity, with no gravity, collisions or rotation, unlike
		// Unity's physics.
		foreach (var body in All<Rigidbody>().Where(b => !b.isKinematic)) body.transform.position += body.velocity * Time.deltaTime;
		var colliders = All<Collider>();
		foreach (var trigger in colliders.Where(c => c.isTrigger))
			foreach (var other in colliders.Where(c => c != trigger && c.attachedRigidbody != null))
				if (trigger.Meets(other.worldCenter, other.size)) trigger.gameObject.SendMessage(trigger.touching.Add(other) ? "OnTriggerEnter" : "OnTriggerStay", other);
				else if (trigger.touching.Remove(other)) trigger.gameObject.SendMessage("OnTriggerExit", other);
		foreach (var behaviour in All<MonoBehaviour>()) if (behaviour.started && behaviour.gameObject.active) Call(behaviour, "Update");
		foreach (var (owner, routine) in routines.ToArray())
			if (!owner.gameObject.active) routines.Remove((owner, routine));
			else if (!(routine.Current is YieldInstruction wait && wait.keepWaiting)) { routines.Remove((owner, routine)); Run(owner, routine); }
		if (Application.loading is { } load && (load.progress += 0.25f) >= 1) { Application.loading = null; Application.LoadLevel(load.level); }
	}
}
