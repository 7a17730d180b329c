/*
 * Declares corner and edge-middle alignments, item kinds, and a struct grouping an item's prefabs,
 * price, type, name, description and icon.
 */
using UnityEngine;

public enum Alignment {
   None,
   LeftTop,
   RightTop,
   LeftBot,
   RightBot,
   MiddleTop,
   MiddleBot
}

public enum ItemType {
   Weapon,
   Edible
}

public struct ItemCollector {
   public GameObject ItemPrefab;
   public GameObject ItemPrefabDrop;
   public int Price;
   public ItemType ItemType;
   public string Name, Description;
   public Texture2D Icon;
}
