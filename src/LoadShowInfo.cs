/*
 * Holds a table of display entries, each with a name, a head index, five content lines and five
 * info lines, and fills the first ten entries from fixed text. On Start, InitContent allocates
 * MaxLoadShowContentNum default entries whose ID is their slot index. It then calls the
 * overridable SetData to fill them and scans for the first empty slot, storing that index in
 * NowLoadedNum as the count of filled entries. Subclasses change the data by overriding SetData,
 * which must only write slots that InitContent has already allocated.
 */
using UnityEngine;

/// <summary>
/// One display entry. The constructor gives both arrays exactly five empty strings, so SetData can
/// write indices 0 to 4 without allocating anything.
/// </summary>
[System.Serializable]
public class LoadShowContent {

	public int ID;
	public string Name;
	public int HeadID;
	public string[] Content;
	public string[] Info;

	public LoadShowContent()
	{
		// -1 marks an entry not placed in the table; InitContent overwrites it with the slot index
		// straight after construction.
		ID = -1;
		Name = string.Empty;
		// A HeadID below zero together with an empty Content[0] is how InitContent recognises an
		// unfilled slot.
		HeadID = -1;
		Content = new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
		Info = new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};	
	}

}

[System.Serializable]
public class LoadShowInfo : MonoBehaviour {

	/// <summary>
	/// Size of the table. SetData writes slots 0 to 9, so this must be at least 10 or SetData
	/// throws IndexOutOfRangeException.
	/// </summary>
	public int MaxLoadShowContentNum = 100;

	/// <summary>
	/// Not serialized, so Unity does not persist it; InitContent rebuilds it on every call.
	/// </summary>
	[System.NonSerialized]
	public LoadShowContent[] LoadShowContentArr;

	/// <summary>
	/// Count of leading filled entries. For example, with 100 slots and ten filled by SetData, slot
	/// 10 is the first with HeadID -1 and an empty Content[0], so this becomes 10. If no slot is
	/// empty, the scan never breaks and the previous value stays.
	/// </summary>
	public int NowLoadedNum = 0;

	public Texture2D[] InfoPic;

//---

	public virtual void InitContent()
	{
		int i = 0;

		// The table must exist before SetData, because SetData indexes straight into it.
		LoadShowContentArr  = new LoadShowContent[MaxLoadShowContentNum];
		for (i=0;i<MaxLoadShowContentNum;i++)
		{
			LoadShowContentArr[i] = new LoadShowContent();
			LoadShowContentArr[i].ID = i;
		}

		// Runs after allocation, so every slot is non-null, and before the scan, so the scan sees
		// the filled data.
		SetData();

		for (i=0;i<MaxLoadShowContentNum;i++)
		{
			// A slot counts as filled if it has either a head or a first content line. The scan
			// stops at the first gap, so filled slots after a gap are not counted.
			if (LoadShowContentArr[i].HeadID < 0 && string.IsNullOrEmpty(LoadShowContentArr[i].Content[0]))
			{
				NowLoadedNum = i;
				break;
			}
		}
	}

	/// <summary>
	/// The table is built only here, so other scripts cannot read it before this component's Start
	/// has run.
	/// </summary>
	public virtual void Start()
	{
		InitContent();
	}
	
	/// <summary>
	/// Each entry sets HeadID equal to its slot and fills all five Content lines but only Info[0],
	/// so Info[1] to Info[4] stay empty.
	/// </summary>
	public virtual void SetData()
	{
		LoadShowContentArr[0].Name = "五好女婿";
		LoadShowContentArr[0].HeadID = 0;
		LoadShowContentArr[0].Content[0] = "“身为一个刺客，我最擅长偷偷绕到最弱的妖魔身后用铁锅拍倒他”";
		LoadShowContentArr[0].Content[1] = "“千万别把我放到前排，我脆弱的身体抗不了几下攻击”";
		LoadShowContentArr[0].Content[2] = "“我的奥义是召唤一个巨大的平底锅，这样砸下去总会有几个人倒霉吧”";
		LoadShowContentArr[0].Content[3] = "“谁说我怕老婆，我这叫尊重老婆”";
		LoadShowContentArr[0].Content[4] = "“那个超市下次再也不要去了，竟然少找了我5分钱”";
		LoadShowContentArr[0].Info[0] = "说明：天朝世界中草根强者众多，未来之星的争夺很激烈，因此各种草根投胎者需要有坚强的竞争意志作为投胎准备";

		LoadShowContentArr[1].Name = "白骨精";
		LoadShowContentArr[1].HeadID = 1;
		LoadShowContentArr[1].Content[0] = "“我是个精英刺客，可以选择最适合的妖魔给予致命一击”";
		LoadShowContentArr[1].Content[1] = "“虽然我各方面都比普通人强，但是我还是做不了肉盾”";
		LoadShowContentArr[1].Content[2] = "“我的奥义是用鞭子抽打妖魔，尤其是对面最嚣张的家伙”";
		LoadShowContentArr[1].Content[3] = "“谁是你姐姐，叫我女王大人！”";
		LoadShowContentArr[1].Content[4] = "“太慢了，如果你是在我手下干事，我早把你解雇了”";
		LoadShowContentArr[1].Info[0] = "说明：投胎者获取强大的仙友非常重要，但一定要注意是否能承受其负面效果\n\n《投胎者仙界秘术之书》第三章";

		LoadShowContentArr[2].Name = "白富美";
		LoadShowContentArr[2].HeadID = 2;
		LoadShowContentArr[2].Content[0] = "“为什么只打站在最前面的那个妖魔？因为，因为它最显眼啊”";
		LoadShowContentArr[2].Content[1] = "“我们仙术士可以站在前面的，不过你们要保护好我哦”";
		LoadShowContentArr[2].Content[2] = "“我的奥义是撒钱，虽然效果小了点，不过影响的数量多”";
		LoadShowContentArr[2].Content[3] = "“谁说我不能打扫做饭洗衣服，我这就去叫家政”";
		LoadShowContentArr[2].Content[4] = "“谁，刚才说一白遮百丑的站出来”";
		LoadShowContentArr[2].Info[0] = "说明：刺杀是一门艺术，居家是一种态度，投胎是一种技术\n\n伍豪，五好，无耗";

		LoadShowContentArr[3].Name = "地铁勇士";
		LoadShowContentArr[3].HeadID = 3;
		LoadShowContentArr[3].Content[0] = "“作为一个男人，自然要面对面和对手战斗”";
		LoadShowContentArr[3].Content[1] = "“我们武者天生就是适合站在前面，我会用手中的盾挡住一切攻击”";
		LoadShowContentArr[3].Content[2] = "“我的奥义是顶着盾冲过去，虽然蓄力的时间长了点，不过威力惊人”";
		LoadShowContentArr[3].Content[3] = "“没什么，我只是一个来自上海的地铁勇士”";
		LoadShowContentArr[3].Content[4] = "“放心好了，这个地铁不是妖魔能撒野的地方”";
		LoadShowContentArr[3].Info[0] = "说明：何为天命，何为王道？能历经磨难而不死，务必要撑到加血\n上古投胎仙者 姜尚";

		LoadShowContentArr[4].Name = "南翔小笼";
		LoadShowContentArr[4].HeadID = 4;
		LoadShowContentArr[4].Content[0] = "“我是一名药师，吃了我的汤包就能恢复精神了！”";
		LoadShowContentArr[4].Content[1] = "“妖魔最喜欢攻击我了，大家一定要保护好我”";
		LoadShowContentArr[4].Content[2] = "“我的奥义是这笼恢复血量的大补汤包，皮薄汤鲜，每个人都有份”";
		LoadShowContentArr[4].Content[3] = "“我也不想做治疗的，可是一入奶门深似海啊”";
		LoadShowContentArr[4].Content[4] = "“各位粉丝们，我要去看球啦”";
		LoadShowContentArr[4].Info[0] = "说明：虽然外表很重要，但一定要透过现象看本质。在家里吃得好了，才能恢复战斗力去与其它投胎者竞争";

		LoadShowContentArr[5].Name = "清口艺术家";
		LoadShowContentArr[5].HeadID = 5;
		LoadShowContentArr[5].Content[0] = "“我不是祭师，我只是一名人民艺术家”";
		LoadShowContentArr[5].Content[1] = "“只要我一开口，队友的伤势就开始恢复，对面的妖魔就会受到伤害”";
		LoadShowContentArr[5].Content[2] = "“我的奥义可是魔音，前排的妖魔要倒霉了”";
		LoadShowContentArr[5].Content[3] = "“念了十几年书，想起来还是幼儿园比较好混”";
		LoadShowContentArr[5].Content[4] = "“连朋友的缺点都喜欢，那就叫缺西”";
		LoadShowContentArr[5].Info[0] = "说明：凡事要有耐心，奇迹需要先挺到最后才可能出现；无论是否在天朝世界中战斗，二十四味凉茶的效果总归是一种期盼";

		LoadShowContentArr[6].Name = "摇滚青年";
		LoadShowContentArr[6].HeadID = 6;
		LoadShowContentArr[6].Content[0] = "“对于一个武者来说我是瘦了点，不过还是可以站在前排当肉盾的，谁让咱灵活呢”";
		LoadShowContentArr[6].Content[1] = "“只要我在前面唱摇滚，妖魔自然就被我吸引了”";
		LoadShowContentArr[6].Content[2] = "“我的奥义就是开一场摇滚音乐会，坐前排的朋友听完后可能要去医院治疗下”";
		LoadShowContentArr[6].Content[3] = "“摇滚乐最重要的就是声音要足够大”";
		LoadShowContentArr[6].Content[4] = "“那个拉二胡的已经听懂摇滚了，你听懂了没”";
		LoadShowContentArr[6].Info[0] = "说明：传说重庆美女众多，众仙下凡搭讪打望却因在客栈中吃相难看而遭拒。现在也一样，投胎者要小心初上阵的三道媚火";

		LoadShowContentArr[7].Name = "侃爷";
		LoadShowContentArr[7].HeadID = 7;
		LoadShowContentArr[7].Content[0] = "“别看老汉年纪大，我身体可是出了名的结实，在刺客里面可是出类拔萃的”";
		LoadShowContentArr[7].Content[1] = "“我这鸟啊就是喜欢安静，每次打妖魔谁最闹腾它打谁”";
		LoadShowContentArr[7].Content[2] = "“我的奥义是召唤神鸟，别看这鸟不起眼，它可是有凤凰的血统，高贵着呢”";
		LoadShowContentArr[7].Content[3] = "“我这不是搞封建迷信，这妖魔真是自己蹦出来的”";
		LoadShowContentArr[7].Content[4] = "“桃木剑，咱不用那个，这祖传的手艺，空手照打不误”";
		LoadShowContentArr[7].Info[0] = "说明：天条中曾存一类由口而进的酷刑，后因众仙下界炼修某食而废；传说该食灼五味，破城府。\n\n《天条通鉴》";

		LoadShowContentArr[8].Name = "豌豆黄";
		LoadShowContentArr[8].HeadID = 8;
		LoadShowContentArr[8].Content[0] = "“我不是药师啊，我只是一个卖豌豆黄的小姑娘”";
		LoadShowContentArr[8].Content[1] = "“吃了我们家的豌豆黄，保证你活力满满到明天”";
		LoadShowContentArr[8].Content[2] = "“我的奥义仙豆黄可是恢复体力的神药，一人一个就能全部恢复啦”";
		LoadShowContentArr[8].Content[3] = "“打起精神来，下一轮妖魔来啦”";
		LoadShowContentArr[8].Content[4] = "“笨蛋，受伤了怎么不说话，在哪里死要面子硬逞强”";
		LoadShowContentArr[8].Info[0] = "说明：高能注意高能注意，真#战斗种族增援即至，各单位注意隐蔽并压制其火力\n\n暗黑投胎道者“座山雕”遗言";

		LoadShowContentArr[9].Name = "豆汁";
		LoadShowContentArr[9].HeadID = 9;
		LoadShowContentArr[9].Content[0] = "“祭师可是一个高尚的职业，牺牲自己恢复别人对我来说很正常";
		LoadShowContentArr[9].Content[1] = "“我最擅长破防，前排的妖魔交给我吧”";
		LoadShowContentArr[9].Content[2] = "“我的奥义就是这些豆汁，对于朋友它是甘美的琼液，对于敌人它就是致命的毒药”";
		LoadShowContentArr[9].Content[3] = "“知道什么是北京三嘴吗，其中就是豆汁儿嘴”";
		LoadShowContentArr[9].Content[4] = "“豆汁妹是什么，要叫也叫豆汁西施”";
		LoadShowContentArr[9].Info[0] = "说明：即使在物资匮乏的冬季，也会有温暖动人的陪伴。寻找到她，否则你将独自面对天朝的冰冷\n\n《投胎者箴言》";
	}

	public virtual void Main () 
	{

	}

}
