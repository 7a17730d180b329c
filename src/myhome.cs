using UnityEngine;

/// <summary>
/// The player's progress: gold, weapon, experience and skills, loaded by GUIMainMenu.ReadCunDang.
/// </summary>
public class myhome : MonoBehaviour {

	public static int userGold;
	public static int curWeaponUsed;
	public static int exp;
	public static int userLevel = 1;
	public static int[] skillLevel = new int[4];
	public static long[] skillLevelLastUPTime = new long[4];

	// Level 1 at 0 experience, and one more for every 100.
	public static void caculateUserLevelByExp()
	{
		userLevel = exp / 100 + 1;
	}
}
