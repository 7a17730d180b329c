/*
 * Runs the main menu. On start it loads saved progress from PlayerPrefs into static fields of
 * myhome and MainLevelSelect and picks a random quote. Each OnGUI pass then draws two
 * scene-loading buttons, plus a bottom panel holding the controls texture and the current quote.
 * The quote is replaced by a new random pick once more than five seconds have passed, and Escape
 * quits the application.
 */
using UnityEngine;

public class GUIMainMenu : MonoBehaviour {
	
	public Texture2D controlsTexture;
	public Texture2D beginBtn;
	
	public GUISkin gs;


	/// <summary>
	/// Quote list filled in Start and read in OnGUI through geyanIndex.
	/// </summary>
	private string[] strgeyan;
	
	/// <summary>
	/// Time.time of the last quote pick, which OnGUI uses to time the five-second rotation.
	/// </summary>
	private float fLastTime;

	private int geyanIndex;
	
	// Use this for initialization
	void Start () {
		// Keys that were never saved are skipped, so those static fields keep whatever values they
		// already had.
		ReadCunDang();

		MobclickAgent.setLogEnabled(true);
		
		strgeyan = new string[] {
		"拳击就是力量！",
		"十二回合是有限的，重拳是无限的！我们要在有限的回合打出无限的重拳！",
		"新拳王等于百分之百十的组合拳+一个倒地的拳王",
		"脚一软，一倒地，一场比赛就过去了哈啊",
		"重拳就像海绵里的水，只要你愿意出，绝对出得来！",
		"看拳有三道：眼到、心到，星期天到！",
		"打拳就是战斗！",
		"组合拳已经来了，离倒地还会远吗？",
		"沉默使人胜利，大嘴使人失败！",
		"假拳无难事，只要肯出钱！",

		"假如你是拳击失败者！不要悲伤，也不要烦恼，相信吧！那胜利的日子就会来到！",
		"阿里：信仰是伟大的情感，一种创造力量。",
		"拳击不是技巧，是尊严" ,
		"拳击没有什么秘密，就是打，挨打，超越自己的极限，找到自己的尊严" ,
		"你紧张的时候，或者发力的时候总是呼吸急促，这是你体力不够的原因" ,
		"他在拼命地对着空气挥舞拳头，好像空气能还击似的" ,
		"你不是在打沙袋，沙袋在打你" ,
		"即使在打沙袋的时候，脚步也要不听移动，不要站在原地，那样只有挨打。" ,
		"一个人失去了尊严，就失去了资格" ,
		"小梅：所谓天才，只不过是把别人喝咖啡的功夫都用在工作上了，其实我的训练是很刻苦的。" ,
		"帕奎奥：我是我们国家的一员，应该处处为国家着想，我爱我们的民族，这是我自信心的源泉。丈夫志四海，万里犹比邻，连升7级，也希望关心我的拳迷胸有大志。路是脚踏出来的，历史是人写出来的。我的每一步行动都在书写自己的历史。",
		"泰森：业精于勤，荒于嬉，别跟哥学，最毒不过妇人心啊。",
		"琼斯：一寸光阴一寸金，寸金难买寸光阴，哥很怀念2003年。不要将过去看成是寂寞的，因为这是再也不会回头的。应想办法改善现在，因为那就是你，毫不畏惧地鼓起勇气向着未来前进。",
		"霍普金斯：天行健，鄙人以自强不息。成功，从失败的土壤中顽强生出。",
		"朱达：志不强者智不达，我有一份玻璃杯似的意志，建议关注我的拳迷志当存高远。" ,
		"刘易斯：欲成帝王业，须敌众人挑，会当凌绝顶，一览众山小。",
		"瓦莱罗：路曼曼其修远兮，吾将上下而求索。",
		"幽灵：生命有如铁砧，愈被敲打，愈能发出火花；尺有所短；寸有所长。物有所不足，智有所不明，我毁了泰勒。",
		"马家力托：人非圣贤，孰能无过。",
		"霍亚：不傲才以骄人，不以宠而作威。",
		"泰勒：人生的旅途，前途很远，也很暗。然而不要怕，不怕的人的面前才有路。失去财产的人损失很大，失去朋友的人损失更大，失去勇气的人则损失了一切。" ,
		"王子：自觉心是进步之母，自贱心是堕落之源，故自觉心不可无，自贱心不可有。",
		"海耶：一知半解的人，多不谦虚；见多识广有本领的人，一定谦虚。",
		"亚瑟王：一个有坚强心志的人，财产可以被人掠夺，勇气却不会被人剥夺的。顽强的毅力可以征服世界上任何一座高峰！" ,
		"卡汗：人类学会走路，也得学会摔跤，而且只有经过摔跤他才能学会走路。" ,
		"马约加：一个人在科学探索的道路上，走过弯路，犯过错误，并不是坏事，更不是什么耻辱，要在实践中勇于承认和改正错误。" ,
		"图阿：成功并不能用一个人达到什么地位来衡量，而是依据他在迈向成功的过程中，到底克服了多少困难和障碍。" ,
		"卡尔扎合：朝着一定目标走去是“志”，一鼓作气中途绝不停止是“气”，两者合起来就是“志气”。一切事业的成败都取决于此。" ,
		"莫斯利：岁寒，然后知松柏之后凋也。" ,
		};
		
		print (strgeyan.Length);
		
		fLastTime = Time.time;

		// The integer overload of Random.Range excludes the upper bound, so the index is always
		// valid for the array.
		geyanIndex = Random.Range(0, strgeyan.Length);
	}

	void OnGUI(){

		// Scale factors against an 800x480 layout. Only the button positions scale; the sizes stay
		// 256x128. At 1600 wide, scaleX is 2 and the start button's x is 800 - 512 = 288.
		float scaleX = Screen.width / 800f;
		float scaleY = Screen.height /480f;

		GUI.depth = 0;
		
		
		if (GUI.Button (new Rect(Screen.width / 2 - 256f * scaleX, (Screen.height / 2 - 128f * scaleY),256,128), "开始游戏",gs.customStyles[3])) {
			
			print("beginBtn");
			
			MobclickAgent.onEvent("start");
			
			Application.LoadLevel("level_select");
			

		}

		//我的道具
		if (GUI.Button (new Rect(Screen.width / 2 - 256f * scaleX, (Screen.height / 2),256,128), "我的道具",gs.customStyles[3])) {
			
			print("beginBtn");
			
			MobclickAgent.onEvent("start");
			
			Application.LoadLevel("myhome");
			
		}
		
		
		GUI.Box (new Rect (0, (Screen.height - 110), Screen.width, 110), string.Empty);
		// Bottom-aligned inside the panel, with its right edge 100 pixels in from the screen's
		// right edge.
		GUI.DrawTexture(new Rect ((Screen.width - controlsTexture.width  - 100) , Screen.height - controlsTexture.height , controlsTexture.width, controlsTexture.height), controlsTexture);
		
		// OnGUI can run several times per frame, and resetting the timestamp keeps this to one
		// pick per five seconds. The new pick may repeat the old index.
		if(Time.time - fLastTime > 5){
			
			fLastTime = Time.time;
			
			geyanIndex = Random.Range(0, strgeyan.Length);
		}
		
		string strCurGeyan = strgeyan[geyanIndex];
		
		// The label's top matches the controls texture's top, and its width is 150 plus the
		// absolute gap between screen width and texture width.
		GUI.Label(new Rect(20,  Screen.height - controlsTexture.height, 150 + Mathf.Abs(Screen.width - controlsTexture.width), Screen.height - 20),strCurGeyan,gs.label);
		
		if (Input.GetKeyDown (KeyCode.Escape)){
			Application.Quit();
		}
	
	}


	/// <summary>
	/// Each value is read only when its key exists. After exp is set, myhome.caculateUserLevelByExp
	/// runs. The loop covers four skill slots, so myhome.skillLevel and myhome.skillLevelLastUPTime
	/// need at least four elements. The last-upgrade times are stored as strings and parsed with
	/// Convert.ToInt64, which throws on non-numeric text.
	/// </summary>
	public static void ReadCunDang()
	{
		if(PlayerPrefs.HasKey("gold"))
		{
			myhome.userGold = PlayerPrefs.GetInt("gold");
		}
		
		if(PlayerPrefs.HasKey("curWeaponUsed"))
		{
			myhome.curWeaponUsed = PlayerPrefs.GetInt("curWeaponUsed");
		}
		
		if(PlayerPrefs.HasKey("exp"))
		{
			myhome.exp= PlayerPrefs.GetInt("exp");
			myhome.caculateUserLevelByExp();
		}
		
		if(PlayerPrefs.HasKey("level"))
		{
			MainLevelSelect.curUnlockLevel= PlayerPrefs.GetInt("level");
		}

		
		//技能级别
		for(int i=0;i<4;i++)
		{
			if(PlayerPrefs.HasKey("skillLevel" + i))
			{
				myhome.skillLevel[i]= PlayerPrefs.GetInt("skillLevel"+i);
			}

			
			if(PlayerPrefs.HasKey("skillLevelLastUPTime" + i))
			{
				myhome.skillLevelLastUPTime[i]=System.Convert.ToInt64(PlayerPrefs.GetString("skillLevelLastUPTime"+i));
			}
		}
		
	
	}
}
