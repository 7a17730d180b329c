/*
 * xUnit tests that run a scene through Player.Run on scripted command text and check what it
 * prints, or call the game's code and read its static fields directly. Play swaps the console for
 * a string writer around one run, and Prefs first points PlayerPrefs at a fresh temporary file.
 * Arguments of the form Class.field=value set the game's static inputs, such as the fight's
 * outcome, before each scene is built. Because engine, input and game values live in static fields
 * shared by every test, each run depends on the previous one having ended its scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Returns all console output of one run, and puts the real console back even when Run throws.
	/// </summary>
	static string Play(string input, params string[] args)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { Player.Run(args, new StringReader(input)); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	static void Prefs(string lines)
	{
		// A new temporary file on each call, so one test's saved values never reach another.
		PlayerPrefs.path = Path.GetTempFileName();
		File.WriteAllText(PlayerPrefs.path, lines);
	}

	[Fact]
	public void ReadCunDang_loads_saved_progress_and_keeps_fields_whose_keys_are_absent()
	{
		Prefs("gold=120\ncurWeaponUsed=2\nexp=250\nlevel=4\nskillLevel0=1\nskillLevel3=5\nskillLevelLastUPTime0=1700000000000\nskillLevelLastUPTime3=42\n");
		GUIMainMenu.ReadCunDang();
		// exp 250 is expected to give userLevel 3, matching myhome's rule 250 / 100 + 1, and
		// level=4 is expected in MainLevelSelect.curUnlockLevel.
		Assert.Equal(new[] { 120, 2, 250, 3, 4 }, new[] { myhome.userGold, myhome.curWeaponUsed, myhome.exp, myhome.userLevel, MainLevelSelect.curUnlockLevel });
		Assert.Equal(new[] { 1, 0, 0, 5 }, myhome.skillLevel);
		Assert.Equal(new[] { 1700000000000L, 0, 0, 42 }, myhome.skillLevelLastUPTime);

		// With only gold saved, every other field is expected to keep what the first load set,
		// since they are static.
		Prefs("gold=7\n");
		GUIMainMenu.ReadCunDang();
		Assert.Equal(new[] { 7, 2, 250, 3, 4 }, new[] { myhome.userGold, myhome.curWeaponUsed, myhome.exp, myhome.userLevel, MainLevelSelect.curUnlockLevel });
		Assert.Equal(new[] { 1, 0, 0, 5 }, myhome.skillLevel);
	}

	[Fact]
	public void Menu_shows_its_buttons_and_a_quote_and_loads_saved_progress()
	{
		Prefs("gold=500\n");
		string output = Play("show\nget myhome.userGold\n", "menu");
		Assert.Contains("Button (x:144.00, y:112.00, width:256.00, height:128.00) \"开始游戏\"", output);
		Assert.Contains("Button (x:144.00, y:240.00, width:256.00, height:128.00) \"我的道具\"", output);
		Assert.Matches("Label \\(x:20.00.*\"[^\"]+\"", output);
		Assert.Contains("myhome.userGold = 500", output);
	}

	[Fact]
	public void Menu_quote_stays_for_five_seconds_then_changes()
	{
		// A fixed seed makes the quotes picked the same on every run.
		UnityEngine.Random.seed = 3;
		// The three shows come after 1, 148 and 154 frames, about 4.93 and 5.13 seconds for the
		// last two, so only the last crosses five seconds.
		string[] quotes = Play("show\nwait 4.9\nshow\nwait 0.2\nshow\n", "menu").Split('\n').Where(l => l.StartsWith("Label")).ToArray();
		Assert.Equal(3, quotes.Length);
		Assert.Equal(quotes[0], quotes[1]);
		Assert.NotEqual(quotes[1], quotes[2]);
	}

	[Fact]
	public void Menu_buttons_load_their_scenes_and_Escape_quits()
	{
		string output = Play("click 开始游戏\n", "menu");
		Assert.Contains("MobclickAgent.onEvent(start)", output);
		Assert.EndsWith("Application.LoadLevel(level_select)\n", output);
		Assert.EndsWith("Application.LoadLevel(myhome)\n", Play("click 我的道具\n", "menu"));
		Assert.EndsWith("Application.Quit()\n", Play("key Escape\n", "menu"));
	}

	[Fact]
	public void Result_gives_the_message_of_a_knockout_win_a_points_win_and_a_loss()
	{
		string level = "MainLevelSelect.currentPlayLevel=3";
		Assert.Contains("\"恭喜你直接KO了对方，太牛了，奖励80金币！\"", Play("wait 10\nshow\n", "result", "LevelManager.winner=Player", "LevelManager.isKnockOut=true", level));
		Assert.Contains("\"恭喜你在三个回合内获得了比对手高的分数,奖励80金币！\"", Play("wait 10\nshow\n", "result", "LevelManager.winner=Player", "LevelManager.isKnockOut=false", level));
		string lost = Play("wait 10\nshow\n", "result", "LevelManager.winner=Enemy", level);
		Assert.Contains("\"很不幸，你输了，但请记住：", lost);
		Assert.DoesNotContain("金币", lost);
	}

	[Fact]
	public void Result_statistics_come_one_per_second_with_the_hit_rates()
	{
		// The shows fall at about 0.5, 1.5, 3.5 and 7.5 seconds; 30 of 40 hits gives 30 * 100 / 40
		// = 75%, and zero enemy hits give 0% through Effectivity's zero check.
		string[] shown = Play("wait 0.5\nshow\nwait 1\nshow\nwait 2\nshow\nwait 4\nshow\n", "result", "LevelManager.playerTotalHits=40",
			"LevelManager.playerSuccessfulHits=30", "LevelManager.enemyTotalHits=0", "LevelManager.enemySuccessfulHits=0").Split("Box ").Skip(1).ToArray();
		Assert.DoesNotContain("总共出手次数", shown[0]);
		Assert.Contains("\"总共出手次数: 40\"", shown[1]);
		Assert.DoesNotContain("成功打中次数", shown[1]);
		Assert.Contains("\"成功打中次数: 30\"", shown[2]);
		Assert.Contains("\"命中率: 75%\"", shown[2]);
		Assert.DoesNotContain("对手出手次数", shown[2]);
		Assert.Contains("\"对手出手次数: 0\"", shown[3]);
		Assert.Contains("\"对手得手次数: 0\"", shown[3]);
		Assert.Contains("\"对手命中率: 0%\"", shown[3]);
	}

	[Fact]
	public void Result_buttons_stay_disabled_until_second_11_unless_a_tap_after_second_2_shows_everything()
	{
		// The click at 1.5 seconds meets a disabled button and loads nothing; the tap at (600,
		// 300) comes at about 2.5 seconds.
		string output = Play("wait 1.5\nclick 下一关\nshow\nwait 1\nmouse 600 300\ntap\nshow\n", "result", "LevelManager.winner=Player");
		string[] shown = output.Split("Box ").Skip(1).ToArray();
		Assert.DoesNotContain("LoadLevel", output);
		Assert.Contains("\"下一关\" disabled", shown[0]);
		Assert.DoesNotContain("disabled", shown[1]);
		Assert.Contains("对手命中率", shown[1]);
		Assert.Contains("恭喜你", shown[1]);
	}

	[Fact]
	public void Result_buttons_load_their_scenes_and_set_bNext()
	{
		// After 11 seconds the buttons are enabled, so the click goes through.
		string won = Play("wait 11\nshow\nclick 下一关\n", "result", "LevelManager.winner=Player", "MainLevelSelect.currentPlayLevel=3", "GUIResult.bNext=0");
		Assert.Equal(1, GUIResult.bNext);
		Assert.Contains("WinEffect (0.0, 0.0, 0.0)\n", won);
		Assert.Contains("MobclickAgent.onEvent(nextlevel)\nMobclickAgent.onEvent(nextlevel3)\nApplication.LoadLevel(level_select)\n", won);

		string lost = Play("wait 11\nshow\nclick 再战一次\n", "result", "LevelManager.winner=Enemy", "GUIResult.bNext=1");
		Assert.Equal(0, GUIResult.bNext);
		Assert.Contains("WinEffect (0.0, 0.0, 0.0) inactive", lost);
		Assert.EndsWith("Application.LoadLevel(scene)\n", lost);

		Assert.EndsWith("Application.LoadLevel(myhome)\n", Play("wait 11\nclick 装备道具\n", "result"));
		Assert.EndsWith("Application.LoadLevel(level_select)\n", Play("wait 11\nclick 重选关卡\n", "result"));
	}

	[Fact]
	public void Shop_fills_its_18_slots_and_answers_clicks()
	{
		string output = Play("show\nclick item5\nclick back\n", "shop");
		for (int i = 0; i < 18; i++)
		{
			// Each slot prints as six lines in Build's child order, with gold and name placed
			// below the slot.
			Assert.Contains("item" + i + " (0.0, 0.0, 0.0)\ngold (0.0, -135.0, 0.0) label \"gold" + i + "\"\nnew (0.0, 0.0, 0.0) label \"new" + i
				+ "\"\nname (0.0, -150.0, 0.0) label \"name" + i + "\"\nbackground (0.0, 0.0, 0.0) sprite  0x370\nicon (0.0, 0.0, 0.0) sprite (" + i + ") 96x64\n", output);
		}
		Assert.EndsWith("\nitem5\nApplication.LoadLevel(myhome)\n", output);
	}

	[Fact]
	public void Touch_shows_the_touch_count_places_the_sphere_and_logs_swipes()
	{
		// The first drag goes right by 200 and up by 50, ending at a swipe length of sqrt(200² +
		// 50²) ≈ 206.2; the second, with two fingers, goes down by 200.
		string output = Play("fingers 1\nmouse 400 240\nwait 0.1\nshow\ndrag 100 100 300 150\nfingers 2\ndrag 300 300 300 100\n", "touch");
		Assert.Contains("GUIText (0.0, 0.0, 0.0) text \"1\"", output);
		Assert.Contains("Sphere (0.0, 1.0, 0.0)", output);
		Assert.Contains("Touch in (100.0, 100.0)\nRight-===-", output);
		Assert.Contains("Right--206.", output);
		Assert.Contains("Touch in (300.0, 300.0)\nDown-2222-40\n", output);
		Assert.Contains("Down--200", output);
	}

	[Fact]
	public void Touch_start_is_logged_once_in_the_run_after_another_has_ended()
	{
		// The first run ends its scene before the second starts, and the second must then log only
		// one touch start.
		Play("tap\n", "touch");
		Assert.Single(Play("tap\n", "touch").Split('\n'), l => l.StartsWith("Touch in"));
	}
}
