using System;
using UnityEngine;

//////////////////////////////////////////////////
using SProtocol;


//////////////////////////////////////////////////
using uint32 = System.UInt32;
using int32 = System.Int32;
using uint16 = System.UInt16;
using int16 = System.Int16;
using uint8 = System.Byte;
using int8 = System.SByte;

#region _define_
//////////////////////////////////////////////////

[System.Serializable]
public enum PackStatEnum
{
    /// <summary>
    /// A packet moves from REQUEST to SUCCESS; ERROR sends the reader back to reading a header.
    /// </summary>
    PACK_STAT_NONE = 0,
    PACK_STAT_ERROR,		/*包错回退到读包头*/
    PACK_STAT_REQUEST,		/*包头正确读到正确数量的字节*/
    PACK_STAT_SUCCESS,		/*读完整个包,等待应用程序调用get_pack取包,调用后置为READ_HEAD*/
};

[System.Serializable]
public enum NetCmd
{
    /// <summary>
    /// Values must stay in ascending order because code branches on comparing them; new commands go
    /// above the highest number in their range.
    /// </summary>
    SERVER_CMD_NONE = 0, //无效的(这个作为条件分支 必须从小到大增加)
    SERVER_CMD_LOGON = 1, //登录验证
    SERVER_CMD_GETCARD = 2, //获得卡片信息
    SERVER_CMD_LEVELUPCARD = 3, //升级卡片
    SERVER_CMD_CHANGEPOSCARD = 4, //改变卡片位置
    SERVER_CMD_TD = 5, //当地人进度
    SERVER_CMD_STORY = 6, //剧情
    SERVER_CMD_GETSKILL = 7, //获得技能数据
    SERVER_CMD_LEVELUPSKILL = 8, //升级技能
    SERVER_CMD_CHANGEPOSSKILL = 9, //改变技能位置
    /// <summary>
    /// Codes 10, 11, 25 and 26 are left unassigned, so a received value can match no member; handle
    /// undefined values explicitly.
    /// </summary>
    SERVER_CMD_USEITEM = 12, //使用物品
    SERVER_CMD_GETBATTLEDATA = 13, //获得战斗数据
    SERVER_CMD_GETENEMYLIST = 14, //获得可攻击敌人列表
    SERVER_CMD_BATTLE = 15, //战斗
    SERVER_CMD_GETMESSAGE = 16, //获得通知列表
    SERVER_CMD_MESSAGE = 17, //通知
    SERVER_CMD_SHOP = 18, //商店
    SERVER_CMD_GAMBLE = 19, //抽卡
    SERVER_CMD_SKILLUPCARD = 20, //卡片技能升级
    SERVER_CMD_QUALITYUPCARD = 21, //卡片品质升级
    SERVER_CMD_REBORNCARD = 22, //卡片重生
    SERVER_CMD_FRIEND = 23, //添加好友
    SERVER_CMD_GETFRIENDLIST = 24, //获得好友列表
    SERVER_CMD_GETNEWFRIENDLIST = 27, //获得好友列表(新)
    SERVER_CMD_COMBINECARD = 28, //卡片合成
    SERVER_CMD_GETBATTLEGIFT = 29, //领取战斗奖励
    SERVER_CMD_BUYUSENUM = 30, //购买行动次数
    SERVER_CMD_CARDPROTECT = 31, //卡片上锁
    SERVER_CMD_CHANGENICK = 32, //改变昵称
    SERVER_CMD_GETFIGHTRECORD = 33, //获得战斗记录
    SERVER_CMD_GETTYPEDATA = 34, //获得分类数据
    SERVER_CMD_STORYSET = 35, //设置剧情数据    
    /// <summary>
    /// Payment and CD-key commands sit far above the game range, so any range check on game
    /// commands must treat them separately.
    /// </summary>
    SERVER_CMD_ADDFEEORDER = 991, //支付订单生成
    SERVER_CMD_CHECKCDKEY = 992, //CDKEY校验

};

[System.Serializable]
public enum GameMode
{
    PLAYER2D,
    PLAYER2DALL,
    PLAYER3DALL, 
    
}

[System.Serializable]
public enum GameAssetType
{
    ASSET_LOGIC,  //游戏逻辑
    ASSET_CARD,   //卡片
    ASSET_SKILL,  //技能
    ASSET_EFFECT, //特效
    ASSET_MANGA,  //剧情
    ASSET_AUDIO,  //背景音乐
    ASSET_EFAUDIO ,//特效音乐
    ASSET_UI,     //UI
    ASSET_OT,     //杂项
} 

[System.Serializable]
public enum GameLoginMode
{
    LOGIN_INNER, //内部逻辑登录
    LOGIN_GALROLIX,  //91
    LOGIN_AYX,   //爱游戏
    LOGIN_DOWNJOY,//游戏玩
    LOGIN_TX,    //腾讯
    LOGIN_MI,    //小米

    /// <summary>
    /// This member is pinned at 101 to keep test logins apart from the channels counted from zero,
    /// so adding a channel never shifts it.
    /// </summary>
    LOGIN_TEST01 = 101, //测试组01服务器登录
}



[System.Serializable]
public enum ZALLARELPageChangeType
{
    NONE,
    UPDOWN,
    LEFTRIGHT,
}

[System.Serializable]
public enum itemType
{
	ITEM_FOR_VIP,
	ITEM_FOR_BUY,
}
//////////////////////////////////////////////////
#endregion

#region _DEFINE_CARD_ 
//////////////////////////////////////////////////
[System.Serializable]
public enum CardDataEnum //(需在完成验证数据后将数据更新到列表中)
{
    /// <summary>
    /// Each member indexes one field of a card record, so reordering members changes which slot
    /// every reader uses.
    /// </summary>
    CARD_DATA_TYPE_ID = 0, //卡片类型id    int32*1
    CARD_DATA_LV,          //卡片等级      int32*1
    CARD_DATA_SLV_1,       //初始技能的等级 int32*1
    CARD_DATA_SLV_2,       //技能2的等级    int32*1
    CARD_DATA_SLV_3,       //技能3的等级    int32*1
    CARD_DATA_SLV_4 ,       //技能4的等级    int32*1
    CARD_DATA_POS,         //位置编号      int32*1
    /// <summary>
    /// Array members take up one index each here even though their comment gives several int32
    /// values.
    /// </summary>
    CARD_DATA_SID_ARR,     //技能组合      int32*5
    CARD_DATA_EQUIP_ARR,   //装备组合      int32*3
    CARD_DATA_ADD_ARR,     //附加技能组合  int32*5*4
    CARD_DATA_ESKILL_ARR,    //卡片附魔技能 int32*8
    /// <summary>
    /// ALLNUM is the field count only while it stays last; new fields go above it.
    /// </summary>
    CARD_DATA_ALLNUM,      //总计大小
};
[System.Serializable]
public enum CardESKILLDataEleEnum //(需在完成验证数据后将数据更新到列表中)
{
    /// <summary>
    /// Each element index pairs with eight values, one per enchant skill, matching
    /// CARD_DATA_ESKILL_ARR.
    /// </summary>
    CARD_ESKILL_DATA_ELE_PNUM = 0, //卡片附属技能位置  int32*8
    CARD_ESKILL_DATA_ELE_TYPE_ID,  //卡片附属技能类型id    int32*8
    CARD_ESKILL_DATA_ELE_LV,  //卡片附属技能等级  int32*8
    CARD_ESKILL_DATA_ELE_PARAM_1 ,  //卡片附属技能参数1  int32*8
    CARD_ESKILL_DATA_ELE_PARAM_2,   //卡片附属技能参数2  int32*8
    CARD_ESKILL_DATA_ELE_PARAM_3,    //卡片附属技能参数3  int32*8
    CARD_ESKILL_DATA_ELE_PARAM_4,    //卡片附属技能参数4  int32*8   
    CARD_ESKILL_DATA_ELE_ID ,   //卡片附属技能ID  int32*8
    /// <summary>
    /// ALLNUM gives the element count, currently eight; keep it last.
    /// </summary>
    CARD_ESKILL_DATA_ELE_ALLNUM ,    //总计大小
};
[System.Serializable]
public enum CardAddDataEnum //(需在完成验证数据后将数据更新到列表中)
{
    CARD_ADD_DATA_TYPE_ID = 0, //卡片技能类型id    int32*1
    CARD_ADD_DATA_QUALITY,  //卡片技能品质  int32*1
    CARD_ADD_DATA_LV,  //卡片技能等级   int32*1
    CARD_ADD_DATA_EXP ,  //卡片技能经验   int32*1
    CARD_ADD_DATA_PROTECT,   //卡片技能上锁  int32*1
    CARD_ADD_DATA_PARAM_1,    //卡片技能参数1 int32*1
    CARD_ADD_DATA_PARAM_2,    //卡片技能参数2 int32*1
    CARD_ADD_DATA_PARAM_3,    //卡片技能参数3 int32*1
    CARD_ADD_DATA_PARAM_4 ,   //卡片技能参数4 int32*1 
    CARD_ADD_DATA_ID ,   //卡片技能唯一ID   int32*1
    /// <summary>
    /// The parameter array follows the four single parameters and occupies one index.
    /// </summary>
    CARD_ADD_DATA_PARAM_ARR,     //卡片技能参数内容  int32*4
    /// <summary>
    /// ALLNUM is eleven while it stays last.
    /// </summary>
    CARD_ADD_DATA_ALLNUM ,    //总计大小
};

//////////////////////////////////////////////////
#endregion

#region _DEFINE_PLAYER_ 
//////////////////////////////////////////////////
[System.Serializable]
public enum PlayerDataEnum
{
   /// <summary>
   /// The player record is indexed by these members; ALLNUM must stay last to give its length.
   /// </summary>
   PLAYER_DATA_NAME = 0,	//玩家名字
   PLAYER_DATA_PID  ,		//玩家唯一ID
   PLAYER_DATA_AREA ,		//服务器区域
   PLAYER_DATA_ORG ,		//玩家势力
   PLAYER_DATA_LV ,			//玩家等级
   PLAYER_DATA_EXP ,		//玩家经验
   PLAYER_DATA_SEX ,		//玩家性别
   PLAYER_DATA_VIP ,		//玩家VIP
   PLAYER_DATA_ACTION ,		//玩家行动点
   PLAYER_DATA_MONEY ,		//玩家铜钱
   PLAYER_DATA_GOLD ,		//玩家金币
   PLAYER_DATA_BATTLESCORE,    //玩家战阶评分
   PLAYER_DATA_BATTLELEVEL,    //玩家战阶
   PLAYER_DATA_ORGLEVEL,       //玩家封地等级 (势力)
   PLAYER_DATA_ORGPOS,         //玩家封地位置 (势力)
   PLAYER_DATA_FRIENDVALUE,    //玩家为人品值
   PLAYER_DATA_FRIENDLEVEL,    //玩家为人品值等级
   PLAYER_DATA_MAXGOLD,        //玩家最大拥有金币
   PLAYER_DATA_MAXCARD,        //玩家最大拥有卡片数量
   PLAYER_DATA_MAXSKILL,       //玩家最大拥有技能容量
   PLAYER_DATA_POWERFUL,       //玩家的势力程度
   PLAYER_DATA_BUFF,           //玩家的增益状态
   PLAYER_DATA_PIC,            //玩家头像
   PLAYER_DATA_INFOARR,        //玩家详细信息
   PLAYER_DATA_NICK,
   PLAYER_DATA_CHANNEL,        //玩家渠道号(优化)
   PLAYER_DATA_CHANNELID,      //玩家渠道ID号(优化)
   /// <summary>
   /// ALLNUM is 27 here; fields added after it would fall outside the record length.
   /// </summary>
   PLAYER_DATA_ALLNUM ,		//玩家数据总长度
};
//////////////////////////////////////////////////
#endregion

#region _DEFINE_SKILL_ 
//////////////////////////////////////////////////
[System.Serializable]
public enum SkillDataEnum //(需在完成验证数据后将数据更新到列表中)
{
    SKILL_DATA_TYPE_ID = 0, //技能类型id    int32*1
    SKILL_DATA_LV,  //技能等级   int32*1
    /// <summary>
    /// Both arrays hold four groups of three int32 values, twelve in total, behind a single index.
    /// </summary>
    SKILL_DATA_ADD_ARR,  //装入技能组合   int32*4*3
    SKILL_DATA_PARAM_ARR,  //技能参数组合   int32*4*3
    SKILL_DATA_ID,   //技能唯一ID   int32*1
    /// <summary>
    /// ALLNUM is five, so a skill record has five slots.
    /// </summary>
    SKILL_DATA_ALLNUM,    //总计大小
};
[System.Serializable]
public enum SkillAddDataEnum //(需在完成验证数据后将数据更新到列表中)
{
    SKILL_ADD_DATA_TYPE_ID = 0, //技能类型id    int32*1
    SKILL_ADD_DATA_ECARD_PNUM,  //技能装配的对方ID位置  int32*1
    SKILL_ADD_DATA_EPOS,  //技能装配的对方卡片位置   int32*1
    SKILL_ADD_DATA_LV,  //附加技能组合等级   int32*1
    SKILL_ADD_DATA_PROTECT,  //附加技能是否锁定   int32*1
    SKILL_ADD_DATA_ECARD_ID, //技能装配的对方卡片ID   int32*1
    /// <summary>
    /// ALLNUM is six; it gives the slot count of one skill add entry.
    /// </summary>
    SKILL_ADD_DATA_ALLNUM,    //总计大小
};
//////////////////////////////////////////////////
#endregion

#region _DEFINE_USERSERVER_ 
//////////////////////////////////////////////////
[System.Serializable]
public enum UserServerDataEnum 
{
    USERSERVER_DATA_BASE = 0, //服务器基本
    USERSERVER_DATA_GUIDE = 1, //服务器新手引导保存
    /// <summary>
    /// This member takes value 2 after GUIDE, so it counts the two indexed sections.
    /// </summary>
    UESRSERVER_DATA_ALL_NUM, //服务器剩余数据
};
//////////////////////////////////////////////////
#endregion

#region _DEFINE_ITEM_ 
//////////////////////////////////////////////////
[System.Serializable]
public enum ItemDataEnum//(需在完成验证数据后将数据更新到列表中)
{
    /// <summary>
    /// Item fields are indexed in this order; ALLNUM, twelve, gives the record length and must stay
    /// last.
    /// </summary>
    ITEM_DATA_TYPE_ID = 0, //物品类型id    int32*1
    ITEM_DATA_EQUIP_TYPE,  //装备类型   int32*1
    ITEM_DATA_EQUIP_ID ,  //装备id   int32*1
    ITEM_DATA_EQUIP_POS_NUM , //装备所在卡片位置编号  int32*1
    /// <summary>
    /// The level slot is kept so the indexes of the fields after it do not shift.
    /// </summary>
    ITEM_DATA_LEVEL ,  //装备等级(弃用)   int32*1
    ITEM_DATA_NUM ,  //物品数量   int32*1
    ITEM_DATA_PROTECT,  //物品上锁   int32*1 
    ITEM_DATA_PATAM_1 ,  //物品附属参数1  int32*1
    ITEM_DATA_PATAM_2 ,  //物品附属参数2  int32*1
    ITEM_DATA_PATAM_3 ,  //物品附属参数3  int32*1
    ITEM_DATA_PATAM_4 ,  //物品附属参数4  int32*1
    ITEM_DATA_ID ,   //物品唯一ID   int32*1
    ITEM_DATA_ALLNUM ,    //总计大小
};
//////////////////////////////////////////////////
#endregion
