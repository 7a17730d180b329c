// Stand-in for NGUI, which no registry serves: the widgets the game sets up, holding their values
// for the player to show, and the click listener the player calls.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteData
{
	public string name;
	public int width, height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	// null when the atlas has no sprite of that name.
	public UISpriteData GetSprite(string name) { return spriteList.Find(s => s.name == name); }
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public UIAtlas atlas;
	public string spriteName;
	public int width, height;
	public bool autoResizeBoxCollider;
}

public class UIButton : MonoBehaviour
{
	public GameObject tweenTarget;
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	// Called with the object when it is clicked.
	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}
