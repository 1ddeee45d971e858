/*
 * Builds random two-part names. Start fills two fixed word lists through InitString, then counts
 * how many leading slots of each list hold text. GetRandName later picks one word from each list
 * and joins them, front word first. The counts MaxFrontNum and MaxBackNum are shared state that
 * Start writes and GetRandName reads, so Start has to run before any call to GetRandName. Each
 * pick reseeds UnityEngine.Random from the current frame number, so the result depends only on
 * Time.frameCount and the two counts, and the global Unity random sequence stays reseeded after
 * each call.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class NameRandom : MonoBehaviour
{
  /// <summary>
  /// Length of both word arrays. Start allocates each array with this many slots, and InitString
  /// writes FrontString up to index 456, so any value below 457 makes InitString throw
  /// IndexOutOfRangeException before the counts are computed. As a public MonoBehaviour field it is
  /// serialized, so a value saved on the component in the editor replaces the 500 set in the
  /// constructor.
  /// </summary>
  public int MaxStringNum;
  /// <summary>
  /// Number of non-empty entries in FrontString. Start recomputes it, and GetRandName uses it as
  /// the upper bound of the front index, so any value set before Start is overwritten. With the
  /// shown word list and MaxStringNum 500 it becomes 457.
  /// </summary>
  public int MaxFrontNum;
  /// <summary>
  /// Front half of each name. Start replaces this array with a fresh one, so entries assigned in
  /// the editor are discarded. Only the slots written by InitString carry text, and the rest stay
  /// null.
  /// </summary>
  public string[] FrontString;
  /// <summary>
  /// Count of non-empty BackString entries, 265 with the shown list. Start sets it and GetRandName
  /// reads it, in the same way as MaxFrontNum.
  /// </summary>
  public int MaxBackNum;
  /// <summary>
  /// Back half of each name, appended after the front word. Start allocates it with MaxStringNum
  /// slots, and InitString fills indices 0 to 264.
  /// </summary>
  public string[] BackString;
  /// <summary>
  /// Only sets the default capacity of 500; the arrays and both counts are built later by Start.
  /// </summary>
  public NameRandom()
  {
    this.MaxStringNum = 500;
  }
  /// <summary>
  /// Returns FrontString[rndfront] + BackString[rndback], with both indices derived from the frame
  /// number alone, so every call within the same frame returns the same name. Start must have run
  /// first: before that MaxFrontNum is 0, the multiplier MaxFrontNum - 1 is -1, and any positive
  /// random value floors to index -1, which throws. Because the pick passes through a seed rnd in
  /// 0..999, at most 1000 distinct names can come out, however many pairs the lists allow.
  /// </summary>
  public virtual string GetRandName()
  {
    // First seed is the frame count modulo 10000, giving 0..9999; for example, frame 123456 gives
    // seed 3456. This overwrites UnityEngine.Random's global state, and any other user of
    // UnityEngine.Random then continues from it.
    UnityEngine.Random.seed = Time.frameCount % 10000;
    // Random.value lies in [0, 1] inclusive, so rnd is 0..999, and 999 appears only when the value
    // is exactly 1. rnd seeds both later draws, which collapses up to 10000 frame seeds onto at
    // most 1000 outcomes.
    var rnd = UnityEngine.Mathf.FloorToInt(UnityEngine.Random.value * 999);
    UnityEngine.Random.seed = rnd;
    // Draws from seed rnd to get a second seed, rndsecond, in 0..999. It is used only to seed the
    // back-word draw.
    int rndsecond = UnityEngine.Mathf.FloorToInt(UnityEngine.Random.value * 999);
    // Reseeding with rnd restarts the same sequence, so the value read for rndfront is the very
    // value that produced rndsecond. For a value v, rndsecond is floor(v * 999) and rndfront is
    // floor(v * (MaxFrontNum - 1)), so the two are tied.
    UnityEngine.Random.seed = rnd;
    // The index range is 0..MaxFrontNum - 2, and MaxFrontNum - 1 is reached only for a value of
    // exactly 1. With MaxFrontNum 457 and v = 0.5, the index is floor(0.5 * 456) = 228, and the
    // same v makes rndsecond floor(499.5) = 499.
    int rndfront = UnityEngine.Mathf.FloorToInt(UnityEngine.Random.value * (this.MaxFrontNum - 1));
    // Seeding from rndsecond gives the back index a draw of its own, and UnityEngine.Random is
    // left in this seed's sequence when the method returns.
    UnityEngine.Random.seed = rndsecond;
    // The same range rule applies against MaxBackNum. With 265 entries the multiplier is 264, so a
    // value of 0.25 picks floor(66) = 66.
    int rndback = UnityEngine.Mathf.FloorToInt(UnityEngine.Random.value * (this.MaxBackNum - 1));
    // Boo runtime addition joins an empty string, the front word and the back word in that order,
    // with nothing inserted between the two words. Both indices stay below the counts, which hold
    // because Start counted a filled run that starts at index 0.
    return RuntimeServices.op_Addition(RuntimeServices.op_Addition(System.String.Empty, this.FrontString[rndfront]), this.BackString[rndback]);
  }
  /// <summary>
  /// Unity calls Start once before the component's first Update. It rebuilds both arrays, fills
  /// them, then counts the filled slots. The order matters: counting before InitString would leave
  /// both counts at 0, and a capacity below 457 makes InitString throw, which stops Start before
  /// the counts are set.
  /// </summary>
  public virtual void Start()
  {
    // Fresh arrays of MaxStringNum slots, all null, replace any arrays the component already held.
    this.FrontString = new string[(this.MaxStringNum)];
    this.BackString = new string[(this.MaxStringNum)];
    this.InitString();
    int i = 0;
    // Counts are reset to 0 rather than taken from serialized values, so editor-set values or a
    // repeated call to Start do not accumulate.
    this.MaxFrontNum = 0;
    this.MaxBackNum = 0;
    i = 0;
    // One pass walks every slot of both arrays. With the default capacity of 500, FrontString
    // slots 457..499 and BackString slots 265..499 are null, which gives counts of 457 and 265.
    while (i < this.MaxStringNum)
    {
      // A slot counts only when it is neither null nor the empty string. The count later serves as
      // an index bound, which matches the data only while the filled slots form one unbroken run
      // from index 0. A blank slot inside the run would lower the count and leave the last filled
      // entries out of reach.
      if (this.FrontString[i] != System.String.Empty && this.FrontString[i] != null) this.MaxFrontNum = this.MaxFrontNum + 1;
      if (this.BackString[i] != System.String.Empty && this.BackString[i] != null) this.MaxBackNum = this.MaxBackNum + 1;
      i = i + 1;
    }
  }
  /// <summary>
  /// Writes fixed literals in place into FrontString indices 0..456 and BackString indices 0..264,
  /// so both arrays must already exist with at least 457 slots. Repeated text is stored in separate
  /// slots and counted separately, so a word listed twice, such as FrontString entries 3 and 6, is
  /// twice as likely to be picked.
  /// </summary>
  public virtual void InitString()
  {
    // The front list starts at index 0. New entries must follow the last one without a gap, so
    // Start's count still reaches them.
    this.FrontString[0] = "帝都";
    this.FrontString[1] = "魔都";
    this.FrontString[2] = "妖都";
    this.FrontString[3] = "河北";
    this.FrontString[4] = "天津";
    this.FrontString[5] = "重庆";
    this.FrontString[6] = "河北";
    this.FrontString[7] = "河南";
    this.FrontString[8] = "云南";
    this.FrontString[9] = "辽宁";
    this.FrontString[10] = "黑龙江";
    this.FrontString[11] = "湖南";
    this.FrontString[12] = "安徽";
    this.FrontString[13] = "山东";
    this.FrontString[14] = "新疆";
    this.FrontString[15] = "江苏";
    this.FrontString[16] = "浙江";
    this.FrontString[17] = "江西";
    this.FrontString[18] = "湖北";
    this.FrontString[19] = "广西";
    this.FrontString[20] = "甘肃";
    this.FrontString[21] = "山西";
    this.FrontString[22] = "内蒙古";
    this.FrontString[23] = "陕西";
    this.FrontString[24] = "吉林";
    this.FrontString[25] = "福建";
    this.FrontString[26] = "贵州";
    this.FrontString[27] = "广东";
    this.FrontString[28] = "青海";
    this.FrontString[29] = "四川";
    this.FrontString[30] = "西藏";
    this.FrontString[31] = "宁夏";
    this.FrontString[32] = "海南";
    this.FrontString[33] = "台北";
    this.FrontString[34] = "香港";
    this.FrontString[35] = "澳门";
    // GetRandName inserts nothing between the front and back words, so any joining character has
    // to be part of the stored text itself.
    this.FrontString[36] = "热血的";
    this.FrontString[37] = "英勇的";
    this.FrontString[38] = "抓狂的";
    this.FrontString[39] = "天真的";
    this.FrontString[40] = "舌尖的";
    this.FrontString[41] = "优雅的";
    this.FrontString[42] = "疯狂的";
    this.FrontString[43] = "幽默的";
    this.FrontString[44] = "忠厚的";
    this.FrontString[45] = "啰嗦的";
    this.FrontString[46] = "忠诚的";
    this.FrontString[47] = "穿越的";
    this.FrontString[48] = "神秘的";
    this.FrontString[49] = "能干的";
    this.FrontString[50] = "主动的";
    this.FrontString[51] = "活跃的";
    this.FrontString[52] = "灵巧的";
    this.FrontString[53] = "机敏的";
    this.FrontString[54] = "机灵的";
    this.FrontString[55] = "聪明的";
    this.FrontString[56] = "友好的";
    this.FrontString[57] = "大胆的";
    this.FrontString[58] = "正义的";
    this.FrontString[59] = "邪恶的";
    this.FrontString[60] = "简朴的";
    this.FrontString[61] = "坚强的";
    this.FrontString[62] = "谨慎的";
    this.FrontString[63] = "认真的";
    this.FrontString[64] = "守信的";
    this.FrontString[65] = "真诚的";
    this.FrontString[66] = "无知的";
    this.FrontString[67] = "凡愚的";
    this.FrontString[68] = "短腿的";
    this.FrontString[69] = "手滑的";
    this.FrontString[70] = "口吃的";
    this.FrontString[71] = "滑倒的";
    this.FrontString[72] = "沉思的";
    this.FrontString[73] = "尽职的";
    this.FrontString[74] = "直率的";
    this.FrontString[75] = "勤劳的";
    this.FrontString[76] = "勤奋的";
    this.FrontString[77] = "公平的";
    this.FrontString[78] = "公正的";
    this.FrontString[79] = "好心的";
    this.FrontString[80] = "先进的";
    this.FrontString[81] = "高档的";
    this.FrontString[82] = "创新的";
    this.FrontString[83] = "严谨的";
    this.FrontString[84] = "强壮的";
    this.FrontString[85] = "弱小的";
    this.FrontString[86] = "休闲的";
    this.FrontString[87] = "时尚的";
    this.FrontString[88] = "稳重的";
    this.FrontString[89] = "急躁的";
    this.FrontString[90] = "疯狂的";
    this.FrontString[91] = "另类的";
    this.FrontString[92] = "开放的";
    this.FrontString[93] = "英俊的";
    this.FrontString[94] = "艳丽的";
    this.FrontString[95] = "优秀的";
    this.FrontString[96] = "高傲的";
    this.FrontString[97] = "专一的";
    this.FrontString[98] = "花心的";
    this.FrontString[99] = "冷漠的";
    this.FrontString[100] = "贪婪的";
    this.FrontString[101] = "清闲的";
    this.FrontString[102] = "愚蠢的";
    this.FrontString[103] = "刷脸的";
    this.FrontString[104] = "没cp";
    this.FrontString[105] = "残疾的";
    this.FrontString[106] = "插队的";
    this.FrontString[107] = "排队的";
    this.FrontString[108] = "豆蔻";
    this.FrontString[109] = "沧桑";
    this.FrontString[110] = "幼龄";
    this.FrontString[111] = "大龄";
    this.FrontString[112] = "青春";
    this.FrontString[113] = "年轻";
    this.FrontString[114] = "纯真";
    this.FrontString[115] = "暮气";
    this.FrontString[116] = "苍老";
    this.FrontString[117] = "老练";
    this.FrontString[118] = "回春";
    this.FrontString[119] = "无敌";
    this.FrontString[120] = "绝世";
    this.FrontString[121] = "平凡";
    this.FrontString[122] = "听雪";
    this.FrontString[123] = "加班";
    this.FrontString[124] = "廉价";
    this.FrontString[125] = "呆萌";
    this.FrontString[126] = "软萌";
    this.FrontString[127] = "三脚猫";
    this.FrontString[128] = "听雨";
    this.FrontString[129] = "赏月";
    this.FrontString[130] = "花下";
    this.FrontString[131] = "对星";
    this.FrontString[132] = "怜星";
    this.FrontString[133] = "邀月";
    this.FrontString[134] = "无花";
    this.FrontString[135] = "怜花";
    this.FrontString[136] = "伴月";
    this.FrontString[137] = "待酒";
    this.FrontString[138] = "煮酒";
    this.FrontString[139] = "听雷";
    this.FrontString[140] = "听涛";
    this.FrontString[141] = "藏梅";
    this.FrontString[142] = "寻剑";
    this.FrontString[143] = "探岳";
    this.FrontString[144] = "有才";
    this.FrontString[145] = "牛13";
    this.FrontString[146] = "渣";
    this.FrontString[147] = "重口味";
    this.FrontString[148] = "逗比";
    this.FrontString[149] = "卖萌";
    this.FrontString[150] = "给力";
    this.FrontString[151] = "杯具";
    this.FrontString[152] = "山寨";
    this.FrontString[153] = "高冷";
    this.FrontString[154] = "无脑";
    this.FrontString[155] = "nc";
    this.FrontString[156] = "打酱油";
    this.FrontString[157] = "路痴";
    this.FrontString[158] = "坑爹";
    this.FrontString[159] = "穿越";
    this.FrontString[160] = "雷人的";
    this.FrontString[161] = "无厘头";
    this.FrontString[162] = "强气";
    this.FrontString[163] = "弱气";
    this.FrontString[164] = "腹黑";
    this.FrontString[165] = "持家";
    this.FrontString[166] = "天然呆";
    this.FrontString[167] = "大舌头";
    this.FrontString[168] = "汪星";
    this.FrontString[169] = "喵星";
    this.FrontString[170] = "萌萌";
    this.FrontString[171] = "斗罗";
    this.FrontString[172] = "无双";
    this.FrontString[173] = "谪仙";
    this.FrontString[174] = "惊鸿";
    this.FrontString[175] = "翩然";
    this.FrontString[176] = "逍遥";
    this.FrontString[177] = "无情";
    this.FrontString[178] = "冷血";
    this.FrontString[179] = "铁手";
    this.FrontString[180] = "追命";
    this.FrontString[181] = "天才";
    this.FrontString[182] = "灌水";
    this.FrontString[183] = "潜水";
    this.FrontString[184] = "自拍";
    this.FrontString[185] = "淡定";
    this.FrontString[186] = "热情";
    this.FrontString[187] = "成熟";
    this.FrontString[188] = "万人迷";
    this.FrontString[189] = "凶猛";
    this.FrontString[190] = "残暴";
    this.FrontString[191] = "自由";
    this.FrontString[192] = "逆天";
    this.FrontString[193] = "无耻";
    this.FrontString[194] = "文艺";
    this.FrontString[195] = "冷漠";
    this.FrontString[196] = "无双";
    this.FrontString[197] = "永恒";
    this.FrontString[198] = "霸气";
    this.FrontString[199] = "寂寞";
    this.FrontString[200] = "低调";
    this.FrontString[201] = "犀利";
    this.FrontString[202] = "威武";
    this.FrontString[203] = "蛋痛";
    this.FrontString[204] = "河蟹";
    this.FrontString[205] = "励志";
    this.FrontString[206] = "丰满";
    this.FrontString[207] = "糊涂";
    this.FrontString[208] = "爽朗";
    this.FrontString[209] = "温柔";
    this.FrontString[210] = "阳光";
    this.FrontString[211] = "活力";
    this.FrontString[212] = "冷酷";
    this.FrontString[213] = "运动";
    this.FrontString[214] = "青春期";
    this.FrontString[215] = "叛逆期";
    this.FrontString[216] = "更年期";
    this.FrontString[217] = "保质期";
    this.FrontString[218] = "张家眼";
    this.FrontString[219] = "二里庄";
    this.FrontString[220] = "缸瓦市";
    this.FrontString[221] = "菜市口";
    this.FrontString[222] = "嘿尔滨";
    this.FrontString[223] = "佳铁丝";
    this.FrontString[224] = "双鸡山";
    this.FrontString[225] = "陶瓷岭";
    this.FrontString[226] = "雾台";
    this.FrontString[227] = "驻猫店";
    this.FrontString[228] = "唐门";
    this.FrontString[229] = "自贡";
    this.FrontString[230] = "蚌埠";
    this.FrontString[231] = "合肥";
    this.FrontString[232] = "华东";
    this.FrontString[233] = "关中";
    this.FrontString[234] = "关外";
    this.FrontString[235] = "中原";
    this.FrontString[236] = "西域";
    this.FrontString[237] = "南蛮";
    this.FrontString[238] = "北疆";
    this.FrontString[239] = "大荒";
    this.FrontString[240] = "云中";
    this.FrontString[241] = "江左";
    this.FrontString[242] = "云间";
    this.FrontString[243] = "天下";
    this.FrontString[244] = "第一";
    this.FrontString[245] = "东夷";
    this.FrontString[246] = "西越";
    this.FrontString[247] = "雪国";
    this.FrontString[248] = "冰原";
    this.FrontString[249] = "热带";
    this.FrontString[250] = "捂汗";
    this.FrontString[251] = "极北";
    this.FrontString[252] = "蓬莱";
    this.FrontString[253] = "昆仑";
    this.FrontString[254] = "瀛州";
    this.FrontString[255] = "关东";
    this.FrontString[256] = "蜀中";
    this.FrontString[257] = "唏嘘的";
    this.FrontString[258] = "装酷的";
    this.FrontString[259] = "卓越的";
    this.FrontString[260] = "调皮的";
    this.FrontString[261] = "幸福的";
    this.FrontString[262] = "元气的";
    this.FrontString[263] = "含蓄的";
    this.FrontString[264] = "最暖的";
    this.FrontString[265] = "忧伤的";
    this.FrontString[266] = "流浪的";
    this.FrontString[267] = "永恒的";
    this.FrontString[268] = "真挚的";
    this.FrontString[269] = "强大的";
    this.FrontString[270] = "慵懒的";
    this.FrontString[271] = "笨拙的";
    this.FrontString[272] = "大意的";
    this.FrontString[273] = "狂暴的";
    this.FrontString[274] = "危险的";
    this.FrontString[275] = "路过的";
    this.FrontString[276] = "失眠的";
    this.FrontString[277] = "胡来的";
    this.FrontString[278] = "忘词的";
    this.FrontString[279] = "没钱的";
    this.FrontString[280] = "失业的";
    this.FrontString[281] = "失恋的";
    this.FrontString[282] = "北漂的";
    this.FrontString[283] = "路痴的";
    this.FrontString[284] = "外星的";
    this.FrontString[285] = "好运的";
    this.FrontString[286] = "猫控的";
    this.FrontString[287] = "失手的";
    this.FrontString[288] = "卖萌的";
    this.FrontString[289] = "万能的";
    this.FrontString[290] = "讨厌的";
    this.FrontString[291] = "哥哥的";
    this.FrontString[292] = "妹妹的";
    this.FrontString[293] = "姐姐的";
    this.FrontString[294] = "老师的";
    this.FrontString[295] = "母亲的";
    this.FrontString[296] = "弟弟的";
    this.FrontString[297] = "父亲的";
    this.FrontString[298] = "划水的";
    this.FrontString[299] = "酱油的";
    this.FrontString[300] = "迷路的";
    this.FrontString[301] = "无耻的";
    this.FrontString[302] = "华丽的";
    this.FrontString[303] = "黑色";
    this.FrontString[304] = "白色";
    this.FrontString[305] = "银色";
    this.FrontString[306] = "金色";
    this.FrontString[307] = "赤色";
    this.FrontString[308] = "橙色";
    this.FrontString[309] = "黄色";
    this.FrontString[310] = "绿色";
    this.FrontString[311] = "青色";
    this.FrontString[312] = "蓝色";
    this.FrontString[313] = "紫色";
    this.FrontString[314] = "灰色";
    this.FrontString[315] = "精白";
    this.FrontString[316] = "象牙白";
    this.FrontString[317] = "玄色";
    this.FrontString[318] = "乌色";
    this.FrontString[319] = "棕色";
    this.FrontString[320] = "褐色";
    this.FrontString[321] = "暗金色";
    this.FrontString[322] = "月白";
    this.FrontString[323] = "嫣红";
    this.FrontString[324] = "雪青";
    this.FrontString[325] = "靛蓝";
    this.FrontString[326] = "石榴红";
    this.FrontString[327] = "艳红";
    this.FrontString[328] = "湛青";
    this.FrontString[329] = "如雪";
    this.FrontString[330] = "皎白";
    this.FrontString[331] = "琉璃色";
    this.FrontString[332] = "朱砂";
    this.FrontString[333] = "墨色";
    this.FrontString[334] = "明黄";
    this.FrontString[335] = "黯白";
    this.FrontString[336] = "蓝染";
    this.FrontString[337] = "胭脂红";
    this.FrontString[338] = "抹茶绿";
    this.FrontString[339] = "橄榄绿";
    this.FrontString[340] = "花青";
    this.FrontString[341] = "豆青";
    this.FrontString[342] = "鹅黄";
    this.FrontString[343] = "樱草黄";
    this.FrontString[344] = "孔雀蓝";
    this.FrontString[345] = "鸽子灰";
    this.FrontString[346] = "鼠灰";
    this.FrontString[347] = "银灰";
    this.FrontString[348] = "水红";
    this.FrontString[349] = "流潋紫";
    this.FrontString[350] = "紫灰";
    this.FrontString[351] = "青白";
    this.FrontString[352] = "葡萄紫";
    this.FrontString[353] = "丁香紫";
    this.FrontString[354] = "傲娇";
    this.FrontString[355] = "病娇";
    this.FrontString[356] = "治愈";
    this.FrontString[357] = "无口";
    this.FrontString[358] = "绅士";
    this.FrontString[359] = "无下限";
    this.FrontString[360] = "白衣";
    this.FrontString[361] = "青衫";
    this.FrontString[362] = "乌发";
    this.FrontString[363] = "少年";
    this.FrontString[364] = "青年";
    this.FrontString[365] = "长衫";
    this.FrontString[366] = "翩翩";
    this.FrontString[367] = "浊世";
    this.FrontString[368] = "百里";
    this.FrontString[369] = "赏金";
    this.FrontString[370] = "出家";
    this.FrontString[371] = "俗世";
    this.FrontString[372] = "长发";
    this.FrontString[373] = "素手";
    this.FrontString[374] = "古墓";
    this.FrontString[375] = "青城";
    this.FrontString[376] = "倾城";
    this.FrontString[377] = "轻纱";
    this.FrontString[378] = "罗衣";
    this.FrontString[379] = "轻罗";
    this.FrontString[380] = "垂髫";
    this.FrontString[381] = "既笄";
    this.FrontString[382] = "弱冠";
    this.FrontString[383] = "而立";
    this.FrontString[384] = "不惑";
    this.FrontString[385] = "知天命";
    this.FrontString[386] = "耳顺";
    this.FrontString[387] = "不逾矩";
    this.FrontString[388] = "旗袍";
    this.FrontString[389] = "汉服";
    this.FrontString[390] = "曲裾";
    this.FrontString[391] = "襦裙";
    this.FrontString[392] = "钗发";
    this.FrontString[393] = "绾青丝";
    this.FrontString[394] = "双鬟";
    this.FrontString[395] = "策马";
    this.FrontString[396] = "怒马";
    this.FrontString[397] = "鲜衣";
    this.FrontString[398] = "仗剑";
    // This is the last front entry, at index 456, so MaxFrontNum becomes 457 and MaxStringNum must
    // be at least 457. Index 456 is chosen only when Random.value is exactly 1.
    this.FrontString[399] = "单刀";
    this.FrontString[400] = "双枪";
    this.FrontString[401] = "暗器";
    this.FrontString[402] = "持匕";
    this.FrontString[403] = "弄墨";
    this.FrontString[404] = "舞文";
    this.FrontString[405] = "丹青";
    this.FrontString[406] = "丑";
    this.FrontString[407] = "二";
    this.FrontString[408] = "井";
    this.FrontString[409] = "梗";
    this.FrontString[410] = "拗";
    this.FrontString[411] = "直";
    this.FrontString[412] = "莽";
    this.FrontString[413] = "花";
    this.FrontString[414] = "黑";
    this.FrontString[415] = "白";
    this.FrontString[416] = "帅";
    this.FrontString[417] = "美";
    this.FrontString[418] = "雄";
    this.FrontString[419] = "雌";
    this.FrontString[420] = "俏";
    this.FrontString[421] = "驴";
    this.FrontString[422] = "戆";
    this.FrontString[423] = "憨";
    this.FrontString[424] = "傻";
    this.FrontString[425] = "善";
    this.FrontString[426] = "妙";
    this.FrontString[427] = "童";
    this.FrontString[428] = "神";
    this.FrontString[429] = "仙";
    this.FrontString[430] = "天";
    this.FrontString[431] = "魔";
    this.FrontString[432] = "鬼";
    this.FrontString[433] = "妖";
    this.FrontString[434] = "非人";
    this.FrontString[435] = "灵";
    this.FrontString[436] = "魂";
    this.FrontString[437] = "伪";
    this.FrontString[438] = "冷";
    this.FrontString[439] = "绝";
    this.FrontString[440] = "艳";
    this.FrontString[441] = "玉";
    this.FrontString[442] = "呆";
    this.FrontString[443] = "愣";
    this.FrontString[444] = "弱";
    this.FrontString[445] = "懦";
    this.FrontString[446] = "谨";
    this.FrontString[447] = "慎";
    this.FrontString[448] = "豪";
    this.FrontString[449] = "英";
    this.FrontString[450] = "霸";
    this.FrontString[451] = "壮";
    this.FrontString[452] = "狂";
    this.FrontString[453] = "傲";
    this.FrontString[454] = "猛";
    this.FrontString[455] = "怒";
    this.FrontString[456] = "软";
    // The back list is separate from the front list: it has its own count and its own index,
    // starting again from 0.
    this.BackString[0] = "哥";
    this.BackString[1] = "姐";
    this.BackString[2] = "小萝莉";
    this.BackString[3] = "怪蜀黍";
    this.BackString[4] = "男神";
    this.BackString[5] = "女神";
    this.BackString[6] = "愤青";
    this.BackString[7] = "少年";
    this.BackString[8] = "美女";
    this.BackString[9] = "吊丝";
    this.BackString[10] = "猛男";
    this.BackString[11] = "少女";
    this.BackString[12] = "弟";
    this.BackString[13] = "妹";
    this.BackString[14] = "小正太";
    this.BackString[15] = "御姐";
    this.BackString[16] = "大叔";
    this.BackString[17] = "男孩";
    this.BackString[18] = "女孩";
    this.BackString[19] = "宝贝";
    this.BackString[20] = "高富帅";
    this.BackString[21] = "白富美";
    this.BackString[22] = "女婿";
    this.BackString[23] = "勇士";
    this.BackString[24] = "艺术家";
    this.BackString[25] = "白骨精";
    this.BackString[26] = "青年";
    this.BackString[27] = "侃爷";
    this.BackString[28] = "演员";
    this.BackString[29] = "厨师";
    this.BackString[30] = "少爷";
    this.BackString[31] = "小姐";
    this.BackString[32] = "辣妹";
    this.BackString[33] = "棒棒";
    this.BackString[34] = "仙女";
    this.BackString[35] = "真汉子";
    this.BackString[36] = "铁骑";
    this.BackString[37] = "宝宝";
    this.BackString[38] = "冰雕";
    this.BackString[39] = "大丈夫";
    this.BackString[40] = "刺客";
    this.BackString[41] = "忍者";
    this.BackString[42] = "浪子";
    this.BackString[43] = "剑客";
    this.BackString[44] = "间客";
    this.BackString[45] = "黑客";
    this.BackString[46] = "中间人";
    this.BackString[47] = "仙子";
    this.BackString[48] = "神医";
    this.BackString[49] = "侦探";
    this.BackString[50] = "蛊师";
    this.BackString[51] = "毒师";
    this.BackString[52] = "大侠";
    this.BackString[53] = "名士";
    this.BackString[54] = "才子";
    this.BackString[55] = "佳人";
    this.BackString[56] = "英雄";
    this.BackString[57] = "美人";
    this.BackString[58] = "公主";
    this.BackString[59] = "驯兽师";
    this.BackString[60] = "封印师";
    this.BackString[61] = "除魔师";
    this.BackString[62] = "道士";
    this.BackString[63] = "和尚";
    this.BackString[64] = "法师";
    this.BackString[65] = "县令";
    this.BackString[66] = "状元";
    this.BackString[67] = "剑圣";
    this.BackString[68] = "酒中仙";
    this.BackString[69] = "诗史";
    this.BackString[70] = "诗人";
    this.BackString[71] = "书圣";
    this.BackString[72] = "画圣";
    this.BackString[73] = "国手";
    this.BackString[74] = "神偷";
    this.BackString[75] = "老太";
    this.BackString[76] = "奸商";
    this.BackString[77] = "豪车";
    this.BackString[78] = "司机";
    this.BackString[79] = "贪官";
    this.BackString[80] = "地产商";
    this.BackString[81] = "沙尘暴";
    this.BackString[82] = "领班";
    this.BackString[83] = "拜金女";
    this.BackString[84] = "丈母娘";
    this.BackString[85] = "肌肉男";
    this.BackString[86] = "走私贩";
    this.BackString[87] = "票贩子";
    this.BackString[88] = "小摊贩";
    this.BackString[89] = "纨绔";
    this.BackString[90] = "地沟油";
    this.BackString[91] = "村管";
    this.BackString[92] = "猎人";
    this.BackString[93] = "淑女";
    this.BackString[94] = "老军医";
    this.BackString[95] = "狗仔队";
    this.BackString[96] = "熊孩子";
    this.BackString[97] = "白领";
    this.BackString[98] = "临时工";
    this.BackString[99] = "摄影师";
    this.BackString[100] = "路人甲";
    this.BackString[101] = "兵丁乙";
    this.BackString[102] = "导游";
    this.BackString[103] = "砖家";
    this.BackString[104] = "叫兽";
    this.BackString[105] = "乞丐";
    this.BackString[106] = "叛徒";
    this.BackString[107] = "主角";
    this.BackString[108] = "汉子";
    this.BackString[109] = "怪兽";
    this.BackString[110] = "金刚";
    this.BackString[111] = "黑哥";
    this.BackString[112] = "楼主";
    this.BackString[113] = "企鹅";
    this.BackString[114] = "姑娘";
    this.BackString[115] = "光棍";
    this.BackString[116] = "基友";
    this.BackString[117] = "魔王";
    this.BackString[118] = "皇帝";
    this.BackString[119] = "太子";
    // This text also appears at index 52, and the entry at index 136 repeats index 40, so those
    // back words carry double weight in the pick.
    this.BackString[120] = "大侠";
    this.BackString[121] = "明星";
    this.BackString[122] = "校长";
    this.BackString[123] = "教父";
    this.BackString[124] = "教主";
    this.BackString[125] = "血族";
    this.BackString[126] = "妖魔";
    this.BackString[127] = "道长";
    this.BackString[128] = "大师";
    this.BackString[129] = "大爷";
    this.BackString[130] = "小兵";
    this.BackString[131] = "知县";
    this.BackString[132] = "枭熊";
    this.BackString[133] = "霸王";
    this.BackString[134] = "先生";
    this.BackString[135] = "武士";
    this.BackString[136] = "刺客";
    this.BackString[137] = "胜者";
    this.BackString[138] = "败者";
    this.BackString[139] = "天使";
    this.BackString[140] = "亡魂";
    this.BackString[141] = "雷锋";
    this.BackString[142] = "高手";
    this.BackString[143] = "君子";
    this.BackString[144] = "女友";
    this.BackString[145] = "伪娘";
    this.BackString[146] = "记者";
    this.BackString[147] = "切糕";
    this.BackString[148] = "小笼包";
    this.BackString[149] = "豌豆黄";
    this.BackString[150] = "豆汁";
    this.BackString[151] = "烤鸭";
    this.BackString[152] = "凉茶";
    this.BackString[153] = "烤乳猪";
    this.BackString[154] = "蟠龙鳝";
    this.BackString[155] = "火锅";
    this.BackString[156] = "小面";
    this.BackString[157] = "冻梨";
    this.BackString[158] = "酸菜";
    this.BackString[159] = "青团";
    this.BackString[160] = "生煎";
    this.BackString[161] = "蟹壳黄";
    this.BackString[162] = "鸭血";
    this.BackString[163] = "驴打滚";
    this.BackString[164] = "爆肚";
    this.BackString[165] = "杂酱面";
    this.BackString[166] = "虾饺";
    this.BackString[167] = "蛋挞";
    this.BackString[168] = "糯米鸡";
    this.BackString[169] = "叉烧包";
    this.BackString[170] = "云吞面";
    this.BackString[171] = "烧麦";
    this.BackString[172] = "肠粉";
    this.BackString[173] = "河粉";
    this.BackString[174] = "酸辣粉";
    this.BackString[175] = "辣子鸡";
    this.BackString[176] = "毛血旺";
    this.BackString[177] = "抄手";
    this.BackString[178] = "米花糖";
    this.BackString[179] = "麻花";
    this.BackString[180] = "饺子";
    this.BackString[181] = "熏肉大饼";
    this.BackString[182] = "鸡蛋糕";
    this.BackString[183] = "冷面";
    this.BackString[184] = "打糕";
    this.BackString[185] = "小土豆";
    this.BackString[186] = "糖葫芦";
    this.BackString[187] = "小盆友";
    this.BackString[188] = "童鞋";
    this.BackString[189] = "奥特曼";
    this.BackString[190] = "帅锅";
    this.BackString[191] = "小苹果";
    this.BackString[192] = "花痴";
    this.BackString[193] = "备胎";
    this.BackString[194] = "草根";
    this.BackString[195] = "现充";
    this.BackString[196] = "你妹";
    this.BackString[197] = "菇凉";
    this.BackString[198] = "喵星人";
    this.BackString[199] = "传奇";
    this.BackString[200] = "元芳";
    this.BackString[201] = "呕像";
    this.BackString[202] = "爪机党";
    this.BackString[203] = "蒜你狠";
    this.BackString[204] = "豆你玩";
    this.BackString[205] = "糖高宗";
    this.BackString[206] = "姜你军";
    this.BackString[207] = "油你涨";
    this.BackString[208] = "苹什么";
    this.BackString[209] = "鸽你肉";
    this.BackString[210] = "范儿";
    this.BackString[211] = "灰机";
    this.BackString[212] = "豪哥";
    this.BackString[213] = "斑竹";
    this.BackString[214] = "马甲";
    this.BackString[215] = "菜鸟";
    this.BackString[216] = "大虾";
    this.BackString[217] = "恐龙";
    this.BackString[218] = "小强";
    this.BackString[219] = "小白";
    this.BackString[220] = "闪客";
    this.BackString[221] = "驴友";
    this.BackString[222] = "老鸟";
    this.BackString[223] = "小攻";
    this.BackString[224] = "小受";
    this.BackString[225] = "眼镜娘";
    this.BackString[226] = "天空";
    this.BackString[227] = "海洋";
    this.BackString[228] = "大地";
    this.BackString[229] = "生物";
    this.BackString[230] = "雨";
    this.BackString[231] = "冰";
    this.BackString[232] = "阳光";
    this.BackString[233] = "沙漠";
    this.BackString[234] = "浮云";
    this.BackString[235] = "香蕉";
    this.BackString[236] = "苹果";
    this.BackString[237] = "杏子";
    this.BackString[238] = "槟榔";
    this.BackString[239] = "坚果";
    this.BackString[240] = "蓝莓";
    this.BackString[241] = "杨桃";
    this.BackString[242] = "樱桃";
    this.BackString[243] = "栗子";
    this.BackString[244] = "板栗";
    this.BackString[245] = "猕猴桃";
    this.BackString[246] = "椰子";
    this.BackString[247] = "桔子";
    this.BackString[248] = "鸭梨";
    this.BackString[249] = "无花果";
    this.BackString[250] = "荔枝";
    this.BackString[251] = "银杏";
    this.BackString[252] = "葡萄";
    this.BackString[253] = "梅干";
    this.BackString[254] = "水蜜桃";
    this.BackString[255] = "柠檬";
    this.BackString[256] = "枇杷";
    this.BackString[257] = "芒果";
    this.BackString[258] = "西瓜";
    this.BackString[259] = "甜瓜";
    this.BackString[260] = "菠萝";
    this.BackString[261] = "草莓";
    this.BackString[262] = "核桃";
    this.BackString[263] = "荸荠";
    // This is the last back entry, at index 264, so MaxBackNum becomes 265 and the back-index
    // multiplier in GetRandName is 264.
    this.BackString[264] = "柚子";
  }
  /// <summary>
  /// Empty body; none of this component's own methods calls it.
  /// </summary>
  public virtual void Main()
  {
  }
}
