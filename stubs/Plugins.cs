// Stand-ins for NGUI, 2D Toolkit and iTween: only what the game's scripts call.
using System.Collections;
using UnityEngine;

public class UIButtonColor : MonoBehaviour { }

public class UIButton : UIButtonColor { }

public class EventDelegate { }

public class UITexture : MonoBehaviour { public Texture mainTexture; }

public class tk2dSprite : MonoBehaviour { }

/// <summary>
/// Commit does nothing here, while in 2D Toolkit it rebuilds the mesh so new text shows.
/// </summary>
public class tk2dTextMesh : MonoBehaviour { public string text; public void Commit() { } }

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;
	public void Click() => OnClick?.Invoke();
}

public class tk2dUIToggleButton : MonoBehaviour
{
	bool isOn = true;
	public event Action<tk2dUIToggleButton> OnToggle;
	public bool IsOn { get => isOn; set { if (isOn != value) { isOn = value; OnToggle?.Invoke(this); } } }
}

public class iTween : MonoBehaviour
{
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (var i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.StartCoroutine(tween.ScaleTo(args));
	}

	IEnumerator ScaleTo(Hashtable args)
	{
		Vector3 from = transform.localScale, to = new(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), from.z);
		float start = Time.time, t;
		do
		{
			// Scales linearly, while iTween eases by default.
			t = Math.Min((Time.time - start) / Convert.ToSingle(args["time"]), 1);
			transform.localScale = from + (to - from) * t;
			yield return null;
		} while (t < 1);
		gameObject.components.Remove(this);
	}
}
