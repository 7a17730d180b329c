/*
 * Two static level numbers, the highest unlocked and the one being played, both starting at 1.
 */
using UnityEngine;

public class MainLevelSelect : MonoBehaviour {

	public static int curUnlockLevel = 1;
	public static int currentPlayLevel = 1;
}
