/*
 * Shows the post-match result screen. Statistics from LevelManager static fields appear one by one
 * as currentSecond grows, and a click or touch once two seconds have passed reveals them all at
 * once. A reward message follows, or a rotating quote after a loss, then buttons that set the
 * static bNext and load another scene. Clock, scheduled in Start, is what advances the counter.
 * The buttons stay disabled until the counter passes 10 or all text is shown. A win is detected by
 * LevelManager.winner equalling "Player", which also switches WinEffect on.
 */
using UnityEngine;

public class GUIResult : MonoBehaviour {
	
	/// <summary>
	/// Starts at 0 and is raised by one on each Clock call.
	/// </summary>
	private int currentSecond;
	
	public GUISkin guiskin_ex;
	/// <summary>
	/// Time.time of the last quote pick on the loss message.
	/// </summary>
	private float fTimeLastShow; 
	private int quoteIndex;
	/// <summary>
	/// Set to 1 only by the next-level button and to 0 by the other three, each time just before a
	/// scene load.
	/// </summary>
	public static int bNext = 0;
	
	
	string[] strArray;
	
	GUIStyle uistyle;
	
	/// <summary>
	/// Once set by a tap it is never cleared after Start, so all text stays visible from then on.
	/// </summary>
	bool bShowAllText = false;

	public GameObject WinEffect;
	
	// Use this for initialization
	void Start () {
		// Clock first runs after one second and then every second, so currentSecond is about the
		// number of whole seconds since Start.
		InvokeRepeating("Clock",1, 1);
		
		fTimeLastShow = Time.time;
		
		// Style built in code for the statistics labels: white text at font size 25.
		uistyle = new GUIStyle();
		
		uistyle.fontSize = 25;
		uistyle.normal.textColor = Color.white;
		
		strArray = new string[]{
		"命运，不过是失败者无聊的自慰，不过是懦怯者的解嘲。——茅盾",
		"失败也是我需要的,它与成功对我一样有价值。——爱迪生",
		"我们关心的，不是你是否失败了，而是你对失败能否无怨。——林肯",
		"失败也是我需要的，它和成功对我一样有价值。——爱迪生",
		"一次失败，只是证明我们成功的决心还够坚强。——博维",
		"对于不屈不挠的人来说，没有失败这回事。——俾斯麦",
		"失败是坚忍的最后考验。——俾斯麦",
		"什么叫作失败？失败是到达较佳境地的第一步。——菲里浦斯",
		"一个羞赧的失败比一个骄傲的成功还要高贵。——纪伯伦",
		"失信就是失败。——左拉",
		"障碍与失败，是通往成功最稳靠的踏脚石，肯研究利用它们，便能从失败中培养出成功。",
		"失信就是失败。——左拉",
		"失败是成功之母。——菲利普斯", 
		" 失败是可以的。",
		"成功与失败都是一种表现方式，是一种对结果的评价，可以从中得到经验。",
		"要成功就要周详考虑谋定而后动，一旦决定即雷厉风行一干到底，害怕失败什么都别干。",
		"经理人员应该具有尝试失败的勇气，力求改进；而不应畏惧风险而停滞不前。——葛汉.克拉克",
		 "失败缘于忽视细处，成功始于重视小事。——《成败训》",
		"失败就是迈向成功应付出的代价。——台湾长鸿益集团厂训",
		"作为领导人，最好的锤炼方法是失败。没有什么比经历失败更能锻炼人了。——肯·塞福",
		"成功的人是跟别人学习经验，失败的人只跟自己学习经验。",
		"自己打败自己是最可悲的失败，自己战胜自己是最可贵的胜利。",
		"障碍与失败，是通往成功最稳靠的踏脚石，肯研究、利用它们，便能从失败中培养出成功。",
		"那些尝试去做某事却失败的人，比那些什么也不尝试做却成功的人不知要好上多少。",
		"事实上，成功仅代表了你工作的％，成功是％失败的结果。",
		"忘掉失败，不过要牢记失败中的教训。",
		"未曾失败的人恐怕也未曾成功过。",
		"一个妻子没有办法把丈夫拴在身边，那是做女人的失败。——琼瑶",
		"成功的时候，谁都是朋友。但只有母亲——她是失败时的伴侣。——郑振铎",
		"酸甜苦辣都是营养,成功失败都是经验。",
		"晋之失败，贿赂己耳，交游己耳。——王夫之",
		"经营企业，是许多环节的共同运作，差一个念头，就决定整个失败。——松下幸之助",
		"考虑再周密若有疏忽就可能失败，技艺再精巧若缺乏真诚也无法成功。——顾图河",
		"不要轻视失败者的劝告，他在不应该做什么的问题上是权威。",
		"谁不经过失败挫折，谁就找不到真理。",
		"我认为了个小鼠的心眼儿是没出息只知道钻一个洞，这个洞钻不进就一切都失败了。——乔叟",
		"被人揭下面具是一种失败，自己揭下面具却是一种胜利。——雨果",
		"在所有的失败中，想说俏皮话却没有说成是最大的失败，而说得拖泥带水则是更惨的失败。——兰多尔",
		"一个人失败的原因，在于本身性格的缺点，与环境无关。——毛佛鲁",
		"理智一经运用，鄙夷就失败了。",
		"大多数人是保守的，不轻易相信新事物，但能容忍对现实中的众多失败。——卡莱尔",
		"从不获胜的人很少失败，从不攀登的人很少跌交。——惠蒂尔",
		"失败于后，不如审慎于先。",
		"用时不爱惜，就要损坏；做时不慎重，就要失败。",
		"从胜利学得少，从失败学得多。",
		"失败是坚韧的最后考验。"
		};
		
		
		bShowAllText = false;
		
		quoteIndex = Random.Range(0,strArray.Length);

		if (LevelManager.winner == "Player") 
		{
			WinEffect.SetActive(true);
		} 
		else 
		{
			WinEffect.SetActive(false);
		}
	}
	
	
	void OnGUI()
	{
		GUI.Box (new Rect (10, 10, Screen.width /2, Screen.height - 20), " ");

		uistyle.fontSize = 25;
		// The first statistic appears after the first Clock tick, and each later one waits for a
		// higher count.
		if(currentSecond > 0)
		GUI.Label(new Rect(20, 50, Screen.width /2, Screen.height - 20), "总共出手次数: " + LevelManager.playerTotalHits.ToString(),uistyle);
		
		if(currentSecond > 1)
		{
			GUI.Label(new Rect(20, 80, Screen.width / 2f, Screen.height - 20), "成功打中次数: " + LevelManager.playerSuccessfulHits.ToString(),uistyle);

			// The tap check sits inside this block, so taps before the counter passes 1 are
			// ignored.
			if(Input.touchCount > 0 || Input.GetMouseButtonDown(0))
			{
				bShowAllText = true;
			}
		}

		
		if(currentSecond > 2 || bShowAllText)
		{
			GUI.Label(new Rect(20, 110, Screen.width / 2f, Screen.height - 20), "命中率: " + LevelManager.playerEffectivity.ToString() + "%",uistyle);
		}
		
		if(currentSecond > 4 || bShowAllText)
		{
			GUI.Label(new Rect(20, 150, Screen.width /2, Screen.height - 20), "对手出手次数: " + LevelManager.enemyTotalHits.ToString(),uistyle);
		}
		
		if(currentSecond > 5 || bShowAllText)
		{
			GUI.Label(new Rect(20, 180, Screen.width /2, Screen.height - 20), "对手得手次数: " + LevelManager.enemySuccessfulHits.ToString(),uistyle);
		}
		
		if(currentSecond > 6 || bShowAllText)
		{
			GUI.Label(new Rect(20, 210, Screen.width /2, Screen.height - 20), "对手命中率: " + LevelManager.enemyEffectivity.ToString() + "%",uistyle);
		}
		
		// The reward only feeds the text here. At level 3 it is 50 + 3 * 10 = 80.
		int nGold = 50 + MainLevelSelect.currentPlayLevel*10;
		if(currentSecond > 9 || bShowAllText)
		{
			// The knockout text is the default. It survives only when the winner is "Player" and
			// isKnockOut is true; a win without knockout or a loss replaces it.
			string strMessage = "恭喜你直接KO了对方，太牛了，奖励" + nGold.ToString() + "金币！";
			
			if(LevelManager.winner == "Player")
			{
				if(LevelManager.isKnockOut == false)
				{
					strMessage = "恭喜你在三个回合内获得了比对手高的分数,奖励" + nGold.ToString() + "金币！";
				}
			}
			else
			{
				// The quote rotates every five seconds only while the loss message is visible.
				if(Time.time - fTimeLastShow > 5)
				{
					fTimeLastShow = Time.time;

					quoteIndex = Random.Range(0,strArray.Length);
				}
				
				strMessage = "很不幸，你输了，但请记住：" + strArray[quoteIndex];
			}
			
			GUI.Label(new Rect(20, 240, Screen.width /2, Screen.height - 20), strMessage,guiskin_ex.label);
		}
		
		// GUI.enabled is set on every pass, so the buttons below are disabled until the counter
		// passes 10 or all text is shown.
		GUI.enabled = false;
		
		if(currentSecond > 10 || bShowAllText)
		{
			GUI.enabled = true;
		}
		
		// The upper row splits the left half into two buttons. At 800 wide, widthLeft is 370 and
		// each button is 185 wide, the second starting at x 210. Screen.width / 2 is integer
		// division.
		float widthLeft = Screen.width / 2 - 30;
		
		float width_half = widthLeft/2.0f;
		
		// The wide bottom button depends on the result: after a win it loads "level_select", and
		// otherwise it loads "scene".
		if(LevelManager.winner == "Player")
		{

			if(GUI.Button(new Rect(20, Screen.height - 80, widthLeft, 80), "下一关",guiskin_ex.customStyles[1]))
			{
				GUIResult.bNext = 1;
				//自动进入下一关
				
				MobclickAgent.onEvent("nextlevel");
				
				MobclickAgent.onEvent("nextlevel"+MainLevelSelect.currentPlayLevel.ToString());
				
				Application.LoadLevel("level_select");
			}
		}
		else
		{

			if(GUI.Button(new Rect(20, Screen.height - 80, widthLeft, 80), "再战一次",guiskin_ex.customStyles[1]))
			{
				GUIResult.bNext = 0;
				
				MobclickAgent.onEvent("zaizhan");
				
				Application.LoadLevel("scene");
			}
		}
		
		
		// The right half of the upper row starts 5 pixels past the left button.
		if(GUI.Button(new Rect(20 + width_half + 5, Screen.height - 140, width_half, 60), "装备道具",guiskin_ex.customStyles[1]))
		{
			
			GUIResult.bNext = 0;
			
			MobclickAgent.onEvent("chongxuanwuqi");
			
			Application.LoadLevel("myhome");
		}
		
		
		if(GUI.Button(new Rect(20, Screen.height - 140, width_half, 60), "重选关卡",guiskin_ex.customStyles[1]))
		{
			
			GUIResult.bNext = 0;
			
			MobclickAgent.onEvent("chongxuanguanka");
			
			Application.LoadLevel("level_select");
		}
		
	}
	
	/// <summary>
	/// Called by name through InvokeRepeating, so renaming it stops the counter.
	/// </summary>
	void Clock()
	{
		currentSecond++;
	}
}
