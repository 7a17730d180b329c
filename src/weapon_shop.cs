/*
 * Builds the weapon shop grid once at startup. For each of the grid's first 18 slots, it caches
 * the slot's labels and sprite, moves the gold and name labels, and fills in placeholder text. It
 * then adds a clickable button that tweens the slot's background, and sets the slot's atlas sprite
 * at that sprite's own size. The back button returns to the home scene.
 */
using UnityEngine;

public class weapon_shop : MonoBehaviour {
	public GameObject backBtn;
	public GameObject itemtableGrid;
	public UIAtlas itemWeapon;
	/// <summary>
	/// These arrays have 20 entries, but Start fills only indices 0 to 17. Each slot needs child 0
	/// gold, 1 new, 2 name, 3 background and 4 sprite.
	/// </summary>
	GameObject[] itemList = new GameObject[20];
	UILabel[] itemgold = new UILabel[20];
	UILabel[] itemnew = new UILabel[20];
	UILabel[] itemname = new UILabel[20];
	UISprite[] itemSprite = new UISprite[20];
	// Use this for initialization
	void Start () {

		for (int i = 0; i < 18; i++) {
			itemList [i] = itemtableGrid.transform.GetChild (i).gameObject;
			itemgold [i] = itemList [i].transform.GetChild (0).gameObject.GetComponent<UILabel> ();
			itemnew [i] = itemList [i].transform.GetChild (1).gameObject.GetComponent<UILabel> ();
			itemname [i] = itemList [i].transform.GetChild (2).gameObject.GetComponent<UILabel> ();
			itemSprite[i] = itemList [i].transform.GetChild (4).gameObject.GetComponent<UISprite> ();

			GameObject goldObject = itemList[i].transform.GetChild (0).gameObject;
			goldObject.transform.localPosition = new Vector3 (goldObject.transform.localPosition.x, -135f, goldObject.transform.localPosition.z);

			GameObject nameObject = itemList[i].transform.GetChild (2).gameObject;
			// This takes the gold label's x and z rather than the name label's own, so both labels
			// share one column, with the name 15 units below the gold.
			nameObject.transform.localPosition = new Vector3 (goldObject.transform.localPosition.x, -150f, goldObject.transform.localPosition.z);

			itemgold [i].text = "gold" + i.ToString ();
			itemnew [i].text = "new" + i.ToString ();
			itemname [i].text = "name" + i.ToString ();

		    GameObject tweenTarget = itemList[i].transform.GetChild (3).gameObject;
			tweenTarget.GetComponent<UISprite>().height = 370;

			UIButton button = itemList [i].AddComponent<UIButton> ();
			UIEventListener.Get(itemList [i]).onClick += new UIEventListener.VoidDelegate(itemClick);
			button.tweenTarget = tweenTarget;

			itemSprite [i].atlas = itemWeapon;
			// Slot 3, for example, gets sprite "(3)". Its size is then copied from the atlas entry
			// so the sprite shows at native size.
			itemSprite [i].spriteName = "(" + i.ToString () + ")";
			itemSprite [i].autoResizeBoxCollider = true;
			UISpriteData sd = itemWeapon.GetSprite (itemSprite [i].spriteName);
			itemSprite [i].height = sd.height;
			itemSprite [i].width = sd.width;
		}
		UIEventListener.Get(backBtn).onClick = backMain;
	}

	void backMain (GameObject gb){
		Application.LoadLevel ("myhome");
	}

	void itemClick (GameObject gb){
		// Only logs the clicked slot's object name.
		print (gb.name);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
