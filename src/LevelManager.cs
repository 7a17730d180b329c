using UnityEngine;

/// <summary>
/// The outcome of the last fight, read by the results screen.
/// </summary>
public class LevelManager : MonoBehaviour {

	// "Player" when the player won.
	public static string winner = "";
	public static bool isKnockOut;
	public static int playerTotalHits;
	public static int playerSuccessfulHits;
	public static int enemyTotalHits;
	public static int enemySuccessfulHits;

	public static int playerEffectivity { get { return Effectivity(playerSuccessfulHits, playerTotalHits); } }

	public static int enemyEffectivity { get { return Effectivity(enemySuccessfulHits, enemyTotalHits); } }

	// The hit rate in whole percent, 0 when there were no hits.
	static int Effectivity(int successfulHits, int totalHits)
	{
		return totalHits == 0 ? 0 : successfulHits * 100 / totalHits;
	}
}
