// Stand-in for NGUI, the UI kit the game's screens are built with: only the widgets the code calls.
// Grids, wrap contents, AddChild and SetActive act on the children; the other widgets keep their values.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();
	readonly Callback callback;

	public EventDelegate(Callback callback) { this.callback = callback; }

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) d.callback?.Invoke();
	}
}

public static class NGUITools
{
	/// <summary>A copy of prefab under parent, at the parent's origin and layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var go = (GameObject)UnityEngine.Object.Instantiate(prefab);
		go.name = prefab.name;
		go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}

	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public Vector2 localSize { get { return new Vector2(width, height); } }
}

public class UILabel : UIWidget
{
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	public string text { get; set; } = "";
	public Font trueTypeFont { get; set; }
	public Overflow overflowMethod { get; set; } = Overflow.ShrinkContent;
}

public class UISprite : UIWidget { }

public class UITexture : UIWidget
{
	public Texture mainTexture { get; set; }
}

public class UIFont : MonoBehaviour
{
	public UIFont replacement { get; set; }
}

public class UICamera : MonoBehaviour { }

public class UIRoot : MonoBehaviour
{
	/// <summary>Virtual pixels per screen pixel: the roots here are pixel-perfect, so one.</summary>
	public static float GetPixelSizeAdjustment(GameObject go) { return 1f; }
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
}

public class UISlider : UIWidget
{
	public float value { get; set; }
	public float sliderValue { get { return value; } set { this.value = Mathf.Clamp01(value); } }
}

public class UIScrollView : MonoBehaviour
{
	Vector3 origin;
	bool hasOrigin;

	public void MoveRelative(Vector3 relative)
	{
		Remember();
		transform.localPosition += relative;
	}

	public void ResetPosition()
	{
		Remember();
		transform.localPosition = origin;
	}

	void Remember()
	{
		if (!hasOrigin) { origin = transform.localPosition; hasOrigin = true; }
	}
}

/// <summary>Lays out its active children in a column, cellHeight apart.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 200f;
	public bool repositionNow;

	void Update()
	{
		if (repositionNow) Reposition();
	}

	public void Reposition()
	{
		repositionNow = false;
		int y = 0;
		foreach (Transform t in transform)
			if (t.gameObject.activeSelf) t.localPosition = new Vector3(0, -cellHeight * y++, t.localPosition.z);
	}
}

/// <summary>Places children itemSize apart and moves those that leave the view to the other end.</summary>
public class UIWrapContent : MonoBehaviour
{
	public int itemSize = 100;
	public bool horizontal = true;

	List<Transform> Children() { return transform.Cast<Transform>().ToList(); }

	public void SortAlphabetically()
	{
		List<Transform> list = Children().OrderBy(t => t.gameObject.name, StringComparer.Ordinal).ToList();
		for (int i = 0; i < list.Count; i++)
			list[i].localPosition = horizontal ? new Vector3(i * itemSize, 0, 0) : new Vector3(0, -i * itemSize, 0);
	}

	/// <summary>The view's centre is where the scroll view above has moved the content from.</summary>
	public void WrapContent()
	{
		List<Transform> list = Children();
		if (list.Count == 0) return;
		float extent = itemSize * list.Count * 0.5f;
		UIScrollView view = GetComponentInParentOf(transform);
		float centre = view == null ? 0 : -(horizontal ? view.transform.localPosition.x : view.transform.localPosition.y);
		foreach (Transform t in list)
		{
			Vector3 p = t.localPosition;
			float d = (horizontal ? p.x : p.y) - centre;
			while (d < -extent) d += extent * 2f;
			while (d > extent) d -= extent * 2f;
			if (horizontal) p.x = centre + d; else p.y = centre + d;
			t.localPosition = p;
		}
	}

	void Update() { WrapContent(); }

	static UIScrollView GetComponentInParentOf(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			UIScrollView v = t.GetComponent<UIScrollView>();
			if (v != null) return v;
		}
		return null;
	}
}

/// <summary>Base of NGUI's tweens: Play runs it forward or back; the motion itself is not drawn here.</summary>
public abstract class UITweener : MonoBehaviour
{
	public bool forward = true;

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}
}
