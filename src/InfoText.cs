/*
 * Holds the game's user-facing text as public string fields, one per message or label, with field
 * names grouped by feature such as fight, map, card info, reborn, shop, friend list and mail. The
 * constructor assigns the built-in default text, written in Chinese, to every field. GetInfo
 * creates one shared instance on first use and returns it on every call, marking it Inited, so
 * callers that go through GetInfo all read and change the same object. Several texts are repeated
 * word for word across fields, and label punctuation mixes ASCII colons, full-width colons and
 * trailing spaces.
 */
using UnityEngine;

/// <summary>
/// Being serializable, an instance kept as a field of a Unity object stores its own text values,
/// which may replace the constructor defaults when that object loads.
/// </summary>
[System.Serializable]
public class InfoText 
{
	/// <summary>
	/// Every string field here is assigned a non-null value in the constructor, so reading any of
	/// them from a new instance never yields null.
	/// </summary>
	public string INFOTEXT_DEFAULT_ERROR_LEADERSHIP;
	public string INFOTEXT_DEFAULT_ERROR_FIGHTEMPTY;
	public string INFOTEXT_DEFAULT_ERROR_ACTION;
	public string INFOTEXT_DEFAULT_ERROR_GOLD;
	public string INFOTEXT_DEFAULT_ERROR_MONEY;
	public string INFOTEXT_DEFAULT_NAME_EXP;
	public string INFOTEXT_DEFAULT_NAME_MONEY;
	public string INFOTEXT_DEFAULT_NAME_GOLD;
	public string INFOTEXT_DEFAULT_NAME_ACTION;
	public string INFOTEXT_WAIT_NAME_WAITING;
	public string INFOTEXT_WAIT_NAME_ERROR;
	public string INFOTEXT_NUM_CARD_MAX;
	public string INFOTEXT_NUM_SKILL_MAX;
	public string INFOTEXT_CARDINFO_NAME_POWERFUL;
	public string INFOTEXT_CARDINFO_NAME_LVLESS;
	public string INFOTEXT_CARDINFO_NAME_FINALLV;
	public string INFOTEXT_CARDINFO_NAME_HP;
	public string INFOTEXT_CARDINFO_NAME_AT;
	public string INFOTEXT_CARDINFO_NAME_DP;
	public string INFOTEXT_CARDINFO_NAME_MT;
	public string INFOTEXT_CARDINFO_NAME_DM;
	public string INFOTEXT_CARDINFO_NAME_CRI;
	public string INFOTEXT_CARDINFO_NAME_HIT;
	public string INFOTEXT_CARDINFO_NAME_DOG;
	public string INFOTEXT_CARDINFO_NAME_HEAL;
	public string INFOTEXT_CARDINFO_NAME_RES;
	public string INFOTEXT_CARDINFO_NAME_LEADERSHIP;
	public string INFOTEXT_CARDINFO_NAME_SKILLPOWER;
	public string INFOTEXT_CARDINFO_NAME_SKILLAT;
	public string INFOTEXT_CARDINFO_NAME_SKILLTYPE_01;
	public string INFOTEXT_CARDINFO_NAME_SKILLTYPE_02;
	public string INFOTEXT_CARDINFO_NAME_SKILLINFO_01;
	public string INFOTEXT_CARDINFO_NAME_SKILLINFO_02;
	public string INFOTEXT_CARDINFO_NAME_SKILLHPLABELDEFAULT;
	public string INFOTEXT_FIGHT_ERROR_MAP;
	public string INFOTEXT_FIGHT_ERROR_MODE;
	public string INFOTEXT_FIGHT_ERROR_MAPAREA;
	public string INFOTEXT_FIGHT_ERROR_ACTION;
	public string INFOTEXT_FIGHT_ERROR_MONEY;
	public string INFOTEXT_FIGHT_ERROR_GOLD;
	public string INFOTEXT_FIGHT_ERROR_HONER;
	public string INFOTEXT_FIGHT_ERROR_FRIENDSHIP;
	public string INFOTEXT_FIGHT_ERROR_LV;
	public string INFOTEXT_FIGHT_ERROR_VIP;
	public string INFOTEXT_FIGHT_ERROR_BATTLE;
	public string INFOTEXT_FIGHT_ERROR_UNION;
	public string INFOTEXT_FIGHT_ERROR_FRIENDLV;
	public string INFOTEXT_TD_NAME_HEADTITLE;
	public string INFOTEXT_TD_ERROR_BUYNUM;
	public string INFOTEXT_GLOBLE_NAME_NOWMAP;
	public string INFOTEXT_AREA_NAME_MAPLV;
	public string INFOTEXT_MAP_NAME_BOSSLV;
	public string INFOTEXT_MAP_NAME_NOWNODE;
	public string INFOTEXT_MAP_NAME_MAPLV;
	public string INFOTEXT_MAP_NAME_NODEBOSSADD;
	public string INFOTEXT_MAP_NAME_NODEINFOACTION;
	public string INFOTEXT_MAP_NAME_NODEINFOMONEY;
	public string INFOTEXT_MAP_NAME_NODEINFOEXP;
	public string INFOTEXT_TAB_NAME_BACK;
	public string INFOTEXT_MAP_NAME_CARD;
	public string INFOTEXT_MAP_NAME_SKILL;
	public string INFOTEXT_MAP_NAME_BOOK;
	public string INFOTEXT_CARDPROTECT_ERROR;
	public string INFOTEXT_DEFAULT_NAME_SKILL_01;
	public string INFOTEXT_DEFAULT_NAME_SKILL_02;
	public string INFOTEXT_DEFAULT_NAME_SKILL_03;
	public string INFOTEXT_DEFAULT_NAME_SKILL_04;
	public string INFOTEXT_ITEM_USE_OK;
	public string INFOTEXT_ITEM_USE_ERROR;
	public string INFOTEXT_ITEM_CHANGE_OK;
	public string INFOTEXT_ITEM_CHANGE_ERROR;
	public string INFOTEXT_CARDQUALITY_ERROR;
	public string INFOTEXT_CARDQUALITY_NAME_QUALITY;
	public string INFOTEXT_CARDREBORN_OK;
	public string INFOTEXT_CARDREBORN_ERROR;
	public string INFOTEXT_CARDREBORN_ERROR_QUALITY;
	public string INFOTEXT_CARDREBORN_ERROR_LV;
	public string INFOTEXT_CARDREBORNEQUIP_OK;
	public string INFOTEXT_CARDREBORNEQUIP_ERROR;
	public string INFOTEXT_CARDREBORN_NAME_LVNEED;
	public string INFOTEXT_CARDREBORNE_ENHANCE_OK;
	public string INFOTEXT_CARDREBORNE_ENHANCE_ERROR;
	public string INFOTEXT_CARDREBORNE_POINT_OK;
	public string INFOTEXT_CARDREBORNE_POINT_ERROR;
	public string INFOTEXT_CARDREBORNE_CLEAR_OK;
	public string INFOTEXT_CARDREBORNE_CLEAR_ERROR;
	public string INFOTEXT_CARDSKILL_ERROR;
	public string INFOTEXT_CARDSKILL_NAME_CARDSKILL;
	public string INFOTEXT_CARDSKILL_FULLSKILL_ERROR;
	public string INFOTEXT_CARDSKILL_CARDLEVEL_ERROR;
	public string INFOTEXT_POSITIONSELECT_ERROR_LEADERSHIP;
	public string INFOTEXT_POSITIONSELECT_ERROR_CHANGEPOS;
	public string INFOTEXT_POSITIONSELECT_NAME_NOWSELECT;
	public string INFOTEXT_POSITIONSELECT_NAME_LEADERSHIP;
	public string INFOTEXT_POSITIONSELECT_NAME_GETPERCENT;
	public string INFOTEXT_POSITIONSELECT_NAME_POS_01;
	public string INFOTEXT_POSITIONSELECT_NAME_POS_02;
	public string INFOTEXT_POSITIONSELECT_NAME_POS_03;
	public string INFOTEXT_POSITIONSELECT_NAME_POS_04;
	public string INFOTEXT_POSITIONSELECT_NAME_POS_05;
	public string INFOTEXT_POSITIONSELECT_NAME_POS_06;
	public string INFOTEXT_SKILLUPDATE_NAME_SELECTNUM;
	public string INFOTEXT_SKILLUPDATE_NAME_SELECTEFFECT;
	public string INFOTEXT_GAMBLE_ERROR_GAMBLE;
	public string INFOTEXT_GAMBLE_ERROR_NOMONEY;
	public string INFOTEXT_GAMBLE_ERROR_NOGOLD;
	public string INFOTEXT_GAMBLE_ERROR_NOBATTLE;
	public string INFOTEXT_SHOP_OK_BUY;
	public string INFOTEXT_SHOP_ERROR_BUY;
	public string INFOTEXT_SHOP_ERROR_NOMONEY;
	public string INFOTEXT_SHOP_ERROR_NOGOLD;
	public string INFOTEXT_COMBINE_OK;
	public string INFOTEXT_COMBINE_ERROR;
	public string INFOTEXT_COMBINE_NOTSHOW;
	public string INFOTEXT_ARENA_ERROR_FIGHT;
	public string INFOTEXT_ARENA_ERROR_BUYNUM;
	public string INFOTEXT_FRIENDLIST_OK_MESSAGE;
	public string INFOTEXT_FRIENDLIST_ERROR_MESSAGE;
	public string INFOTEXT_FRIENDLIST_OK_DEL;
	public string INFOTEXT_FRIENDLIST_ERROR_DEL;
	public string INFOTEXT_FRIENDLIST_ERROR_FRESH;
	public string INFOTEXT_FRIENDLIST_ERROR_PROCESS;
	public string INFOTEXT_FRIENDLIST_OK_REQADD;
	public string INFOTEXT_FRIENDLIST_ERROR_REQADD;
	public string INFOTEXT_FRIENDLIST_ERROR_GET;
	public string INFOTEXT_FRIENDLIST_ERROR_RANDOM;
	public string INFOTEXT_FRIENDLIST_NAME_NAME;
	public string INFOTEXT_FRIENDLIST_NAME_LV;
	public string INFOTEXT_FRIENDLIST_NAME_VIP;
	public string INFOTEXT_FRIENDLIST_NAME_POWERFUL;
	public string INFOTEXT_MAIL_NAME_COMMONTITLE;
	public string INFOTEXT_MAIL_NAME_SYSTEMTITLE;
	public string INFOTEXT_MAIL_NAME_FRIEND;
	public string INFOTEXT_MAIL_NAME_GIFT;
	public string INFOTEXT_MAIL_NAME_BATTLE;
	public string INFOTEXT_MAIL_INFO_BATTLE_WIN;
	public string INFOTEXT_MAIL_INFO_BATTLE_LOSE;
	public string INFOTEXT_MAIL_ERROR_FRESH;
	public string INFOTEXT_MAIL_ERROR_PROCESS;
	/// <summary>
	/// Only GetInfo sets this within the class; a plain new InfoText() leaves it false, so unless
	/// serialized data set it, true means the instance came through GetInfo.
	/// </summary>
	public bool Inited;
		
	/// <summary>
	/// Holds the one instance GetInfo hands out; being static it belongs to the type rather than to
	/// any serialized instance, and is shared by every caller.
	/// </summary>
	[System.NonSerialized]
	public static InfoText Inst;
		
	/// <summary>
	/// Each new InfoText gets its own fields with these defaults; changing them on one instance,
	/// including Inst, leaves every other instance untouched.
	/// </summary>
	public InfoText ()
	{
		//Text
		this.INFOTEXT_DEFAULT_ERROR_LEADERSHIP = "领导力不足";
		this.INFOTEXT_DEFAULT_ERROR_FIGHTEMPTY = "当前阵形中没有放置任何卡牌";
		// Same text as INFOTEXT_FIGHT_ERROR_ACTION, just as INFOTEXT_DEFAULT_ERROR_LEADERSHIP
		// matches INFOTEXT_POSITIONSELECT_ERROR_LEADERSHIP; each field is set separately, so
		// editing one does not change its twin.
		this.INFOTEXT_DEFAULT_ERROR_ACTION = "行动力不足";
		// Same text as INFOTEXT_FIGHT_ERROR_GOLD, INFOTEXT_GAMBLE_ERROR_NOGOLD and
		// INFOTEXT_SHOP_ERROR_NOGOLD; all four must be edited to change the wording everywhere.
		this.INFOTEXT_DEFAULT_ERROR_GOLD = "元宝不足";
		// Same text as INFOTEXT_FIGHT_ERROR_MONEY, INFOTEXT_GAMBLE_ERROR_NOMONEY and
		// INFOTEXT_SHOP_ERROR_NOMONEY, likewise set one by one.
		this.INFOTEXT_DEFAULT_ERROR_MONEY = "银两不足";
			
		this.INFOTEXT_DEFAULT_NAME_EXP = "经验";
		this.INFOTEXT_DEFAULT_NAME_MONEY = "银两";
		this.INFOTEXT_DEFAULT_NAME_GOLD = "元宝";
		this.INFOTEXT_DEFAULT_NAME_ACTION = "行动力";
			
		this.INFOTEXT_WAIT_NAME_WAITING = "努力的连接中...";
		this.INFOTEXT_WAIT_NAME_ERROR = "网络连接失败...";

		this.INFOTEXT_NUM_CARD_MAX = "无法进行操作，因为卡库已经到达最大数量";
		this.INFOTEXT_NUM_SKILL_MAX = "无法进行操作，因为技能库已经到达最大数量";
			
		this.INFOTEXT_CARDINFO_NAME_POWERFUL = "";
		// Same "LV:" text, with an ASCII colon, as INFOTEXT_MAP_NAME_BOSSLV and
		// INFOTEXT_MAP_NAME_MAPLV; INFOTEXT_FRIENDLIST_NAME_LV has no colon at all.
		this.INFOTEXT_CARDINFO_NAME_LVLESS = "LV:";
		this.INFOTEXT_CARDINFO_NAME_FINALLV = "技+";
		// The stat labels from here through INFOTEXT_CARDINFO_NAME_RES each end with a space, so a
		// value appended straight after one stays separated from the label.
		this.INFOTEXT_CARDINFO_NAME_HP = "生命 ";
		this.INFOTEXT_CARDINFO_NAME_AT = "攻击 ";
		this.INFOTEXT_CARDINFO_NAME_DP = "防御 ";
		this.INFOTEXT_CARDINFO_NAME_MT = "治疗 ";
		this.INFOTEXT_CARDINFO_NAME_DM = "魔抗 ";
		this.INFOTEXT_CARDINFO_NAME_CRI = "暴击 ";
		this.INFOTEXT_CARDINFO_NAME_HIT = "命中 ";
		this.INFOTEXT_CARDINFO_NAME_DOG = "闪避 ";
		this.INFOTEXT_CARDINFO_NAME_HEAL = "被治疗 ";
		this.INFOTEXT_CARDINFO_NAME_RES = "抵抗 ";
		// Ends in an ASCII colon, while INFOTEXT_POSITIONSELECT_NAME_LEADERSHIP holds the same
		// word with a full-width colon, so the two strings are not equal.
		this.INFOTEXT_CARDINFO_NAME_LEADERSHIP = "领导力:";
		this.INFOTEXT_CARDINFO_NAME_SKILLPOWER = "";
		this.INFOTEXT_CARDINFO_NAME_SKILLAT = "";
		this.INFOTEXT_CARDINFO_NAME_SKILLTYPE_01 = "主动";
		this.INFOTEXT_CARDINFO_NAME_SKILLTYPE_02 = "被动";
		this.INFOTEXT_CARDINFO_NAME_SKILLINFO_01 = "增强+";
		this.INFOTEXT_CARDINFO_NAME_SKILLINFO_02 = "技能+";
		this.INFOTEXT_CARDINFO_NAME_SKILLHPLABELDEFAULT = "HP";
			
		this.INFOTEXT_FIGHT_ERROR_MAP = "地图错误";
		this.INFOTEXT_FIGHT_ERROR_MODE = "关卡错误";
		this.INFOTEXT_FIGHT_ERROR_MAPAREA = "上阵卡牌与地域要求不匹配";
		this.INFOTEXT_FIGHT_ERROR_ACTION = "行动力不足";
		this.INFOTEXT_FIGHT_ERROR_MONEY = "银两不足";
		this.INFOTEXT_FIGHT_ERROR_GOLD = "元宝不足";
		this.INFOTEXT_FIGHT_ERROR_HONER = "荣誉值不足";
		this.INFOTEXT_FIGHT_ERROR_FRIENDSHIP = "好友度不足";
		this.INFOTEXT_FIGHT_ERROR_LV = "等级不够";
		this.INFOTEXT_FIGHT_ERROR_VIP = "VIP等级不够";
		this.INFOTEXT_FIGHT_ERROR_BATTLE = "战场等级不够";
		this.INFOTEXT_FIGHT_ERROR_UNION = "工会等级不够";
		this.INFOTEXT_FIGHT_ERROR_FRIENDLV = "好友等级不够";
			
		// Starts with two spaces and ends with a full-width colon, keeping a gap before the label
		// and a separator before whatever follows it.
		this.INFOTEXT_TD_NAME_HEADTITLE = "  次数：";
		// Same text as INFOTEXT_ARENA_ERROR_BUYNUM, set separately.
		this.INFOTEXT_TD_ERROR_BUYNUM = "购买次数失败";

		this.INFOTEXT_GLOBLE_NAME_NOWMAP = "正在进行：";
		this.INFOTEXT_AREA_NAME_MAPLV = "等级: ";
			
		this.INFOTEXT_MAP_NAME_BOSSLV = "LV:";
		this.INFOTEXT_MAP_NAME_NOWNODE = "节点";
		this.INFOTEXT_MAP_NAME_MAPLV = "LV:";
		// Begins with a space, so it can be appended directly to another string without running
		// into it.
		this.INFOTEXT_MAP_NAME_NODEBOSSADD = " (BOSS)";
		// Unlike INFOTEXT_DEFAULT_NAME_ACTION, this copy of the word ends with a space, and
		// INFOTEXT_MAP_NAME_NODEINFOMONEY and INFOTEXT_MAP_NAME_NODEINFOEXP below end with a
		// spaced ASCII colon.
		this.INFOTEXT_MAP_NAME_NODEINFOACTION = "行动力 ";
		this.INFOTEXT_MAP_NAME_NODEINFOMONEY = "银两 : ";
		this.INFOTEXT_MAP_NAME_NODEINFOEXP = "经验 : ";
		this.INFOTEXT_TAB_NAME_BACK = "回到地图";
		this.INFOTEXT_MAP_NAME_CARD = "卡库";
		this.INFOTEXT_MAP_NAME_SKILL = "技能库";
		this.INFOTEXT_MAP_NAME_BOOK = "图鉴";

		//卡牌保护设置
		this.INFOTEXT_CARDPROTECT_ERROR = "保护操作失败";

		//下拉表 默认信息
		this.INFOTEXT_DEFAULT_NAME_SKILL_01 = "普通攻击技能";
		this.INFOTEXT_DEFAULT_NAME_SKILL_02 = "奥义";
		this.INFOTEXT_DEFAULT_NAME_SKILL_03 = "主动释放类地域可装载技能";
		this.INFOTEXT_DEFAULT_NAME_SKILL_04 = "被动类地域可装载技能";

		//道具
		this.INFOTEXT_ITEM_USE_OK= "使用成功";
		this.INFOTEXT_ITEM_USE_ERROR = "使用失败";

		this.INFOTEXT_ITEM_CHANGE_OK = "兑换成功";
		this.INFOTEXT_ITEM_CHANGE_ERROR = "兑换失败";

		//qualitup
		this.INFOTEXT_CARDQUALITY_ERROR = "金钱不够或者已经升满";
		this.INFOTEXT_CARDQUALITY_NAME_QUALITY = "品质：";

		//reborn
		this.INFOTEXT_CARDREBORN_OK= "进阶成功";
		this.INFOTEXT_CARDREBORN_ERROR= "无法进阶";
		this.INFOTEXT_CARDREBORN_ERROR_QUALITY= "无法进阶，需要将高级强化中至少一项强化到满级";
		this.INFOTEXT_CARDREBORN_ERROR_LV= "无法进阶，需要将目标卡牌升级到满级";

		//reborn equip
		this.INFOTEXT_CARDREBORNEQUIP_OK= "护驾成功";
		this.INFOTEXT_CARDREBORNEQUIP_ERROR = "无法护驾";

		//reborn
		this.INFOTEXT_CARDREBORN_NAME_LVNEED= "";

		//Enhance
		this.INFOTEXT_CARDREBORNE_ENHANCE_OK= "附魔成功";
		this.INFOTEXT_CARDREBORNE_ENHANCE_ERROR= "无法附魔";
		this.INFOTEXT_CARDREBORNE_POINT_OK= "点魂成功";
		this.INFOTEXT_CARDREBORNE_POINT_ERROR= "无法点魂";
		this.INFOTEXT_CARDREBORNE_CLEAR_OK= "洗点成功";
		this.INFOTEXT_CARDREBORNE_CLEAR_ERROR= "无法洗点";

		//卡牌技能升级
		this.INFOTEXT_CARDSKILL_ERROR = "等级不够或银两不够或已经满级";
		this.INFOTEXT_CARDSKILL_NAME_CARDSKILL = "";
		this.INFOTEXT_CARDSKILL_FULLSKILL_ERROR = "奥义等级已经满级";
		// Ends with a space, so anything appended directly follows after a gap.
		this.INFOTEXT_CARDSKILL_CARDLEVEL_ERROR = "需要卡牌升到等级 ";

		//阵型编辑
		this.INFOTEXT_POSITIONSELECT_ERROR_LEADERSHIP = "领导力不足";
		this.INFOTEXT_POSITIONSELECT_ERROR_CHANGEPOS = "操作失败";
		this.INFOTEXT_POSITIONSELECT_NAME_NOWSELECT = "当前位置：";
		this.INFOTEXT_POSITIONSELECT_NAME_LEADERSHIP = "领导力：";
		this.INFOTEXT_POSITIONSELECT_NAME_GETPERCENT = "收益率：";

		this.INFOTEXT_POSITIONSELECT_NAME_POS_01 = "左上";
		this.INFOTEXT_POSITIONSELECT_NAME_POS_02 = "中上";
		this.INFOTEXT_POSITIONSELECT_NAME_POS_03 = "右上";
		this.INFOTEXT_POSITIONSELECT_NAME_POS_04 = "左下";
		this.INFOTEXT_POSITIONSELECT_NAME_POS_05 = "中下";
		this.INFOTEXT_POSITIONSELECT_NAME_POS_06 = "右下";

		//技能强化
		this.INFOTEXT_SKILLUPDATE_NAME_SELECTNUM = "";
		this.INFOTEXT_SKILLUPDATE_NAME_SELECTEFFECT = "";

		//抽卡
		this.INFOTEXT_GAMBLE_ERROR_GAMBLE = "抽卡失败";
		this.INFOTEXT_GAMBLE_ERROR_NOMONEY = "银两不足";
		this.INFOTEXT_GAMBLE_ERROR_NOGOLD = "元宝不足";
		this.INFOTEXT_GAMBLE_ERROR_NOBATTLE = "荣誉不足";

		//Shop
		this.INFOTEXT_SHOP_OK_BUY = "购买成功";
		this.INFOTEXT_SHOP_ERROR_BUY = "购买失败";
		this.INFOTEXT_SHOP_ERROR_NOMONEY = "银两不足";
		this.INFOTEXT_SHOP_ERROR_NOGOLD = "元宝不足";

		//Combine
		this.INFOTEXT_COMBINE_OK= "合成成功";
		this.INFOTEXT_COMBINE_ERROR = "合成失败";
		this.INFOTEXT_COMBINE_NOTSHOW = "级开放";

		//arena
		this.INFOTEXT_ARENA_ERROR_FIGHT = "行动力不足或发送挑战请求失败";
		this.INFOTEXT_ARENA_ERROR_BUYNUM = "购买次数失败";

		//FriendList
		this.INFOTEXT_FRIENDLIST_OK_MESSAGE = "消息已经发送";
		this.INFOTEXT_FRIENDLIST_ERROR_MESSAGE = "消息发送失败";
		this.INFOTEXT_FRIENDLIST_OK_DEL = "好友已经删除";
		this.INFOTEXT_FRIENDLIST_ERROR_DEL = "删除请求失败";
		this.INFOTEXT_FRIENDLIST_ERROR_FRESH = "消息刷新失败";
		this.INFOTEXT_FRIENDLIST_ERROR_PROCESS = "消息处理失败";
		this.INFOTEXT_FRIENDLIST_OK_REQADD = "请求发送成功";
		this.INFOTEXT_FRIENDLIST_ERROR_REQADD = "请求失败 没有该玩家或者已经是好友";
		this.INFOTEXT_FRIENDLIST_ERROR_GET = "消息请求失败";
		this.INFOTEXT_FRIENDLIST_ERROR_RANDOM = "寻找好友请求失败";
		this.INFOTEXT_FRIENDLIST_NAME_NAME = "";
		this.INFOTEXT_FRIENDLIST_NAME_LV = "LV";
		// The VIP and POWERFUL labels end with full-width colons, unlike the colon-free LV label
		// above them.
		this.INFOTEXT_FRIENDLIST_NAME_VIP  = "VIP：";
		this.INFOTEXT_FRIENDLIST_NAME_POWERFUL  = "战斗力：";

		//Mail
		this.INFOTEXT_MAIL_NAME_COMMONTITLE = "普通邮件";
		this.INFOTEXT_MAIL_NAME_SYSTEMTITLE = "系统邮件";
		this.INFOTEXT_MAIL_NAME_FRIEND= "系统好友消息";
		this.INFOTEXT_MAIL_NAME_GIFT = "获得奖励礼包";
		this.INFOTEXT_MAIL_NAME_BATTLE= "竞技场消息";
		this.INFOTEXT_MAIL_INFO_BATTLE_WIN = "成功挑战你";
		this.INFOTEXT_MAIL_INFO_BATTLE_LOSE= "挑战你失败了";
		this.INFOTEXT_MAIL_ERROR_FRESH = "邮件刷新失败";
		this.INFOTEXT_MAIL_ERROR_PROCESS = "邮件处理失败";
	}
		
	public static InfoText GetInfo ()
	{
		// The first call builds Inst with the constructor defaults; every later call returns that
		// same object, so a field changed through it is seen by all callers.
		if(Inst == null)
			Inst = new InfoText();
				
		// Set on every call, not just on creation; an existing Inst is never replaced, so text
		// written into it stays in place.
		Inst.Inited = true;
		
		return Inst;
	}
}
