/*
 * Builds a fixed table of MaxTalkNum (100) dialogue entries when the component starts. Every slot
 * first gets its index as ID, empty content and HeadID -1. SetTalk then writes hard-coded text and
 * a HeadID of 0 or 1 into slots 0 to 18, and slots 19 onward keep the blank defaults.
 */
using UnityEngine;

/// <summary>
/// One dialogue line; ID and HeadID default to -1 until InitTalk fills them.
/// </summary>
[System.Serializable]
public class TalkContent{
public int ID=-1;
public string Content;
public int HeadID=-1;
}

[System.Serializable]
public class StoryTalkSet:MonoBehaviour{
[System.NonSerialized]
public TalkContent[] TalkContentArr;
[System.NonSerialized]
public int MaxTalkNum=100;
/// <summary>
/// TalkContentArr stays null until this runs, so lookups made before Start find no array.
/// </summary>
public virtual void Start(){
InitTalk();
}

/// <summary>
/// Allocation must come before SetTalk, which indexes slots 0 to 18 directly; a MaxTalkNum below 19
/// would make it throw.
/// </summary>
public virtual void InitTalk(){
TalkContentArr=new TalkContent[MaxTalkNum];
	for(var i=0;i<MaxTalkNum;i++){
		TalkContentArr[i]=new TalkContent();
		TalkContentArr[i].ID=i;
		TalkContentArr[i].Content=string.Empty;
		TalkContentArr[i].HeadID=-1;
	}
	SetTalk();
}

public virtual void SetTalk(){
// The two literals are joined with no separator, so slot 0 holds them as one string.
TalkContentArr[0].Content= "没用的泥巴种！竟然连地铁逃票这点小事都做不好！"
+"拒载的出租车：啊！MY LORD！！请原谅……";
TalkContentArr[0].HeadID=1;

TalkContentArr[1].Content="没想到区区几个麻瓜竟然敢来阻碍我的计划";
TalkContentArr[1].HeadID=1;
TalkContentArr[2].Content="我靠，什么小家子气的计划，看我怎么收拾你们";
TalkContentArr[2].HeadID=0;
TalkContentArr[3].Content="猪肉汤好喝吗";
TalkContentArr[3].HeadID=1;
TalkContentArr[4].Content="开什么玩笑，本来水质就已经这么差了";
TalkContentArr[4].HeadID=0;
TalkContentArr[5].Content="扔到水里总比直接让你吃好吧";
TalkContentArr[5].HeadID=1;
TalkContentArr[6].Content="看来你已经腐烂到骨子里了，看招";
TalkContentArr[6].HeadID=1;
TalkContentArr[7].Content="这些鸡到底是怎么回事，传染性这么强";
TalkContentArr[7].HeadID=0;
TalkContentArr[8].Content="你知道了我的秘密，我要吃掉你的脑子！";
TalkContentArr[8].HeadID=1;
TalkContentArr[9].Content="原来是你干的，让你尝尝冰冻西瓜的厉害！";
TalkContentArr[9].HeadID=0;
TalkContentArr[10].Content="原来幕后魔王是你";
TalkContentArr[10].HeadID=0;
TalkContentArr[11].Content="哈哈，你现在知道也没有用了，我的布局已经快完成了";
TalkContentArr[11].HeadID=1;
TalkContentArr[12].Content="操作房价就是你的布局？";
TalkContentArr[12].HeadID=0;
TalkContentArr[13].Content="骚年，你还太年轻，我正在下一局很大的棋";
TalkContentArr[13].HeadID=1;
TalkContentArr[14].Content="少骗人了，让你看看p民的厉害";
TalkContentArr[14].HeadID=0;
TalkContentArr[15].Content="上海地铁站逃票越来越厉害，仿佛是有计划的阴谋一般，你决心查出真相";
TalkContentArr[15].HeadID=0;
TalkContentArr[16].Content="滚滚黄浦江里漂浮着数以千计的死猪，污染着河流水质，你前往上游开始寻找原因";
TalkContentArr[16].HeadID=0;
TalkContentArr[17].Content="上海各地爆发禽流感疫情，你来到一家生禽市场进行调查";
TalkContentArr[17].HeadID=0;
TalkContentArr[18].Content="近期房价波动的厉害，严重的影响了社会稳定，根据之前的调查，你发现了幕后黑手的存在";
TalkContentArr[18].HeadID=0;
}
}
