/*
 * Builds a set of per-level, per-star and per-stage tables and hands them to a PlayerDataInfo by
 * assigning array references. SetData(bool, PlayerDataInfo) picks a path. On the first call
 * without usexml, InitPlayerInfo allocates every array, fills it with formula placeholders, and
 * calls the parameterless SetData to overwrite most of them with fixed tables. It then copies the
 * card table into CardStarExp and sets Inited. On any later call, or when usexml is true,
 * CreateDataDict rebuilds only the private two-dimensional card table from CardStarExp. Both paths
 * end by assigning the current fields to the target.
 */
using System;

[System.Serializable]
public class PlayerDataInfoInner 
{
	/// <summary>
	/// Indexed by level from 0 to MaxLevelNum - 1. Its 102 slots are allocated by InitPlayerInfo
	/// and every one is overwritten by the parameterless SetData.
	/// </summary>
	public int[] LevelUpExpArr;
	public int MaxLevelNum;
	/// <summary>
	/// Same length and indexing as LevelUpExpArr. The parameterless SetData writes the fixed table
	/// that the stamina comment describes.
	/// </summary>
	public int[] LevelUpActionArr;
	/// <summary>
	/// Indexed [star, level] with dimensions MaxStarLevelNum x MaxLevelNum, 7 x 102 by default. It
	/// is never filled from outside directly; it is rebuilt from CardStarExp by CreateDataDict, or
	/// built in place by InitPlayerInfo.
	/// </summary>
	private int[,] CardLevelUpExpArr;
	public int MaxStarLevelNum;
	/// <summary>
	/// The public, row-per-star form of CardLevelUpExpArr, with one LevelExp per star.
	/// InitPlayerInfo fills it from the finished table, and CreateDataDict reads it back. At most
	/// MaxStarLevelNum entries and at most MaxLevelNum values per entry fit the rebuilt table.
	/// </summary>
	public PlayerDataInfoInner.LevelExp[] CardStarExp;
	public int[] LeadershipLevelArr;
	public int[] LeadershipVipArr;
	/// <summary>
	/// Allocated with MaxLevelNum slots, although the parameterless SetData sets fixed values only
	/// for indices 0 to 6.
	/// </summary>
	public int[] CardStarLeadershipArr;
	public bool LeadershipLimit;
	public int MaxOutLeadershipNum;
	/// <summary>
	/// The parameterless SetData only writes indices 0 to 3 of this array and of
	/// OutLeadershipGetArr, the same count as the MaxOutLeadershipNum default.
	/// </summary>
	public int[] OutLeadershipArr;
	public int[] OutLeadershipGetArr;
	/// <summary>
	/// Its length is set by whichever array was last assigned. InitPlayerInfo allocates MaxStageNum
	/// slots, and the parameterless SetData then replaces that array with a 70-entry literal.
	/// </summary>
	public int[] StageScoreArr;
	public string[] StageContentArr;
	public int MaxStageNum;
	public int StageBaseScore;
	/// <summary>
	/// Starts false and becomes true only after InitPlayerInfo runs through SetData(bool,
	/// PlayerDataInfo). From then on every SetData(bool, PlayerDataInfo) call takes the
	/// CreateDataDict path, even with usexml false.
	/// </summary>
	public bool Inited;
	
	/// <summary>
	/// These defaults size every array that InitPlayerInfo allocates, so changing MaxLevelNum or
	/// MaxStarLevelNum changes the table shapes. The fixed indices in the parameterless SetData run
	/// up to 101 on the level arrays and up to 6 on the star rows.
	/// </summary>
	public PlayerDataInfoInner () 
	{
		this.MaxLevelNum = 102;
		this.MaxStarLevelNum = 7;
		this.LeadershipLimit = true;
		this.MaxOutLeadershipNum = 4;
		this.MaxStageNum = 45;
		this.StageBaseScore = 1000;
	}
	
	/// <summary>
	/// When usexml is false and Inited is false, the whole table set is generated. Otherwise only
	/// the card table is rebuilt from CardStarExp, and every other field is passed on as it
	/// currently stands, including null if it was never assigned. A null cinfo throws a
	/// NullReferenceException at the first assignment, after the table work has already run.
	/// </summary>
	public virtual void SetData (bool usexml, PlayerDataInfo cinfo) 
	{
		// The usexml path does not run InitPlayerInfo and does not set Inited. CardStarExp must
		// already hold data, for example from deserialization, or CreateDataDict throws on a null
		// array.
		if(usexml || this.Inited){
			this.CreateDataDict();
		}
		else{
			this.InitPlayerInfo();
			this.Inited = true;
		}
		
		// Arrays are reference types, so cinfo and this object share the same array instances
		// after these assignments, and a write through either is seen by both. A later
		// CreateDataDict allocates a new card table, so a cinfo filled by an earlier call keeps
		// the old one.
		cinfo.LevelUpExpArr = this.LevelUpExpArr;
		cinfo.MaxLevelNum = this.MaxLevelNum;
		cinfo.LevelUpActionArr = this.LevelUpActionArr;
		cinfo.CardLevelUpExpArr = this.CardLevelUpExpArr;
		cinfo.MaxStarLevelNum = this.MaxStarLevelNum;
		cinfo.LeadershipLevelArr = this.LeadershipLevelArr;
		cinfo.LeadershipVipArr = this.LeadershipVipArr;
		cinfo.CardStarLeadershipArr = this.CardStarLeadershipArr;
		cinfo.LeadershipLimit = this.LeadershipLimit;
		cinfo.MaxOutLeadershipNum = this.MaxOutLeadershipNum;
		cinfo.OutLeadershipArr = this.OutLeadershipArr;
		cinfo.OutLeadershipGetArr = this.OutLeadershipGetArr;
		cinfo.StageScoreArr = this.StageScoreArr;
		cinfo.StageContentArr = this.StageContentArr;
		cinfo.MaxStageNum = this.MaxStageNum;
		cinfo.StageBaseScore = this.StageBaseScore;
	}
	
	/// <summary>
	/// Allocates a zero-filled MaxStarLevelNum x MaxLevelNum table and copies
	/// CardStarExp[star].ExpArr[level] into [star, level]. Missing stars or shorter rows leave
	/// zeros. More than MaxStarLevelNum entries, or a row longer than MaxLevelNum, throws an
	/// IndexOutOfRangeException. For example, with 7 stars and rows of 102 values, every cell is
	/// copied.
	/// </summary>
	public virtual void CreateDataDict () 
	{
		// A new array is allocated on every call instead of clearing the old one. This is why a
		// PlayerDataInfo filled earlier keeps its previous reference.
		this.CardLevelUpExpArr = (int[  ,  ]) System.Array.CreateInstance(typeof(int), new int[]{this.MaxStarLevelNum, this.MaxLevelNum});
		var starCount = this.CardStarExp.Length;
		var star = 0;
		star = 0;
		for (; star < starCount; star++) {
			// A null entry in CardStarExp throws a NullReferenceException at the ExpArr access on
			// the next line.
			PlayerDataInfoInner.LevelExp tempNode = this.CardStarExp[star];
			var levelCount = tempNode.ExpArr.Length;
			var level = 0;
			level = 0;
			for (; level < levelCount; level++) {
				int lvexp = tempNode.ExpArr[level];
				this.CardLevelUpExpArr[star, level] = lvexp;
			}
		}
	}
	
	/// <summary>
	/// Order matters here. Every array must be allocated before the parameterless SetData runs,
	/// because that method writes fixed indices into existing arrays and throws on null.
	/// CardStarExp is copied only afterwards, so it captures the fixed table rather than the
	/// placeholders.
	/// </summary>
	public virtual void InitPlayerInfo () 
	{
		var i = 0;
		var j = 0;
		this.LevelUpExpArr = new int[this.MaxLevelNum];
		this.LevelUpActionArr = new int[this.MaxLevelNum];
		// Placeholder card table of 50 x level, so [i, 3] = 150. The parameterless SetData
		// overwrites rows 1 to 6 at levels 0 to 80, so row 0 and levels 81 to 101 in every row
		// keep these placeholder values.
		this.CardLevelUpExpArr = (int[  ,  ]) System.Array.CreateInstance(typeof(int), new int[]{this.MaxStarLevelNum, this.MaxLevelNum});
		i = 0;
		for (; i < this.MaxStarLevelNum; i++) {
			j = 0;
			for (; j < this.MaxLevelNum; j++) this.CardLevelUpExpArr[i, j] = 50 * j;
		}
		this.LeadershipLevelArr = new int[this.MaxLevelNum];
		this.LeadershipVipArr = new int[this.MaxLevelNum];
		this.CardStarLeadershipArr = new int[this.MaxLevelNum];
		i = 0;
		for (; i < this.MaxLevelNum; i++) {
			// Placeholder only. Every index 0 to 101 is overwritten by the parameterless SetData,
			// for example index 10 goes from 10000 to 780.
			this.LevelUpExpArr[i] = 1000 * i;
			// The float result is truncated toward zero, for example i = 10 gives (int)18.0 = 18
			// and i = 61 gives (int)33.3 = 33. SetData() overwrites every index, holding levels
			// 61 to 101 at the level 60 value (120), so this formula does not survive.
			this.LevelUpActionArr[i] = ((int)(15 + 0.3f * i));
			// The parameterless SetData overwrites all 102 slots of LeadershipLevelArr.
			// LeadershipVipArr keeps i from index 16 on, so index 16 holds 16.
			// CardStarLeadershipArr keeps i × 2 from index 7 on, so index 7 holds 14.
			this.LeadershipLevelArr[i] = 10 + i;
			this.LeadershipVipArr[i] = i;
			this.CardStarLeadershipArr[i] = i * 2;
		}
		this.OutLeadershipArr = new int[this.MaxLevelNum];
		this.OutLeadershipGetArr = new int[this.MaxLevelNum];
		i = 0;
		for (; i < this.MaxLevelNum; i++) {
			this.OutLeadershipArr[i] = 0;
			this.OutLeadershipGetArr[i] = 0;
		}
		// Both stage arrays are replaced wholesale by the parameterless SetData, so these
		// 1000-point scores and empty texts do not survive InitPlayerInfo.
		this.StageScoreArr = new int[this.MaxStageNum];
		this.StageContentArr = new string[this.MaxStageNum];
		i = 0;
		for (; i < this.MaxStageNum; i++) {
			this.StageScoreArr[i] = 1000;
			this.StageContentArr[i] = string.Empty;
		}
		// Runs the fixed-table fill described above. It also resets StageBaseScore from the
		// constructor default of 1000 to 4500.
		this.SetData();
		// Copies the table one int at a time into new LevelExp rows, so CardStarExp is a value
		// snapshot. Later writes to CardLevelUpExpArr do not reach it, and the next CreateDataDict
		// rebuilds the table from this snapshot.
		this.CardStarExp = new PlayerDataInfoInner.LevelExp[this.MaxStarLevelNum];
		i = 0;
		for (; i < this.MaxStarLevelNum; i++) {
			this.CardStarExp[i] = new PlayerDataInfoInner.LevelExp();
			this.CardStarExp[i].ExpArr = new int[this.MaxLevelNum];
			j = 0;
			for (; j < this.MaxLevelNum; j++) this.CardStarExp[i].ExpArr[j] = this.CardLevelUpExpArr[i, j];
		}
	}
	
	/// <summary>
	/// Writes the fixed tables over arrays that InitPlayerInfo has already allocated. Level arrays
	/// are indexed up to 101 and star rows up to 6, so calling it with smaller arrays, or before
	/// allocation, throws.
	/// </summary>
	public virtual void SetData () 
	{
		this.StageBaseScore = 4500;
		// A new array, so its length comes from this literal, 70 entries, not from MaxStageNum.
		// Index 0 is the first stage at 1000 points. Index 44 holds 6000, and indices 45 to 69
		// hold the small values from 55 down to 22 and up to 44.
		this.StageScoreArr = new int[]{1000, 1100, 1200, 1300, 1400, 1500, 1700, 1900, 3000, 4000, 25000, 26000, 27000, 27000, 30000, 40000, 55000, 70000, 75000, 75000, 80000, 80000, 85000, 300000, 320000, 340000, 360000, 200000, 250000, 400000, 3000, 4000, 4500, 3000, 3000, 4000, 4000, 4500, 3000, 3000, 4000, 4000, 4000, 5000, 6000, 55, 56, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44};
		// One text per stage index, read in the same order as StageScoreArr. It also replaces the
		// placeholder array, so its length is whatever this literal holds.
		this.StageContentArr = new string[]{"踏入魔塔第一战，对手是几个不会卖萌的杂碎", "本层的敌人更多了，用获得的分数来增加萌友", "依靠人多就能战胜的敌人，这些不萌的家乎", "这层很容易战胜呢，萌王之塔也不过如此", "增加队友就能更容易通过，最多能带6个萌友", "难度增加了也不是什么问题，对未来萌王们很简单", "萌的真理之一就是，萌妹子多就更萌", "终于有了些像样的敌人啊，哼", "再猛烈的攻击都挡不住对萌王的渴求", "这种攻击见过一次就应该不起作用了吧", "本层的作用在于练习中送分", "注意注意，前方高能，前方高能！", "通过高能之后的感想如何？本层相比都是观众", "稍有战斗力的观众汇聚于此，别不当回事就能通过", "又是送分的？为什么要说又呢？", "不是那么好爬的一层，貌似后面的路都有点陡", "这是一个教训，其实运气也是实力的一部分", "强力的萌王也会驻足观看，敌人的军势真的很大", "别害怕，一般暴风雨过后都会送分", "又是高能，请在运气之神的庇护下集火吧", "虽然这并不简单，但一点也不难", "挫折，挫折你懂么？连续参加好多次萌战的都懂", "萌战也是有技巧的好吧，绝不是一路纯卖萌飙过去", "我是歇脚的地方，请好好攒分", "暴风雨来了，一起华丽的舞蹈吧", "宫廷的舞蹈还在继续，萌王的战斗依旧不止", "暴风雨中最后的舞蹈，请别说我是送分的", "这是巴比伦的城，这是最有力的守卫者", "习惯了么？守卫者的方式要求萌力一次性放出", "强力的萌王在此，我们这次萌战的终点", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "14个回合内消灭对方所有卡牌，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "守住敌方9个回合猛烈攻击，守住你就胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "8个回合内消灭对方所有卡牌，胜利", "守住敌方8个回合猛烈攻击，守住你就胜利", "BOSS关。。。消灭BOSS，胜利", "法师单体暴击BOSS，BOSS死亡，胜利", "物理单体暴击BOSS，BOSS死亡，胜利", "法师AOE高攻BOSS，BOSS死亡，胜利", "物理AOE暴击BOSS，BOSS死亡，胜利", "物理后排暴击BOSS，BOSS死亡，胜利", "法师前排暴击BOSS，BOSS死亡，胜利", "AOE加血BOSS，BOSS死亡，胜利", "AOE吸血BOSS，BOSS死亡，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "14个回合内消灭对方所有卡牌，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "守住敌方9个回合猛烈攻击，守住你就胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "8个回合内消灭对方所有卡牌，胜利", "守住敌方8个回合猛烈攻击，守住你就胜利", "BOSS关。。。消灭BOSS，胜利", "法师单体暴击BOSS，BOSS死亡，胜利", "物理单体暴击BOSS，BOSS死亡，胜利", "法师AOE高攻BOSS，BOSS死亡，胜利", "物理AOE暴击BOSS，BOSS死亡，胜利", "物理后排暴击BOSS，BOSS死亡，胜利", "法师前排暴击BOSS，BOSS死亡，胜利", "AOE加血BOSS，BOSS死亡，胜利", "AOE吸血BOSS，BOSS死亡，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "14个回合内消灭对方所有卡牌，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "守住敌方9个回合猛烈攻击，守住你就胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "8个回合内消灭对方所有卡牌，胜利", "守住敌方8个回合猛烈攻击，守住你就胜利", "BOSS关。。。消灭BOSS，胜利", "法师单体暴击BOSS，BOSS死亡，胜利", "物理单体暴击BOSS，BOSS死亡，胜利", "法师AOE高攻BOSS，BOSS死亡，胜利", "物理AOE暴击BOSS，BOSS死亡，胜利", "物理后排暴击BOSS，BOSS死亡，胜利", "法师前排暴击BOSS，BOSS死亡，胜利", "AOE加血BOSS，BOSS死亡，胜利", "AOE吸血BOSS，BOSS死亡，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "14个回合内消灭对方所有卡牌，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "守住敌方9个回合猛烈攻击，守住你就胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "8个回合内消灭对方所有卡牌，胜利", "守住敌方8个回合猛烈攻击，守住你就胜利", "BOSS关。。。消灭BOSS，胜利", "法师单体暴击BOSS，BOSS死亡，胜利", "物理单体暴击BOSS，BOSS死亡，胜利", "法师AOE高攻BOSS，BOSS死亡，胜利", "物理AOE暴击BOSS，BOSS死亡，胜利", "物理后排暴击BOSS，BOSS死亡，胜利", "法师前排暴击BOSS，BOSS死亡，胜利", "AOE加血BOSS，BOSS死亡，胜利", "AOE吸血BOSS，BOSS死亡，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利", "敌方卡牌全部消失，胜利"};
		// These slots are already 0 from allocation. The writes also throw if InitPlayerInfo has
		// not allocated the arrays first.
		this.OutLeadershipArr[0] = 0;
		this.OutLeadershipArr[1] = 0;
		this.OutLeadershipArr[2] = 0;
		this.OutLeadershipArr[3] = 0;
		this.OutLeadershipGetArr[0] = 0;
		this.OutLeadershipGetArr[1] = 0;
		this.OutLeadershipGetArr[2] = 0;
		this.OutLeadershipGetArr[3] = 0;
		// Indices 0 to 6 hold 60. From index 7 to 60 the value is index + 54, so index 7 gives 61
		// and index 60 gives 114. Indices 61 to 101 stay at 114, which covers all 102 slots.
		this.LeadershipLevelArr[0] = 60;
		this.LeadershipLevelArr[1] = 60;
		this.LeadershipLevelArr[2] = 60;
		this.LeadershipLevelArr[3] = 60;
		this.LeadershipLevelArr[4] = 60;
		this.LeadershipLevelArr[5] = 60;
		this.LeadershipLevelArr[6] = 60;
		this.LeadershipLevelArr[7] = 61;
		this.LeadershipLevelArr[8] = 62;
		this.LeadershipLevelArr[9] = 63;
		this.LeadershipLevelArr[10] = 64;
		this.LeadershipLevelArr[11] = 65;
		this.LeadershipLevelArr[12] = 66;
		this.LeadershipLevelArr[13] = 67;
		this.LeadershipLevelArr[14] = 68;
		this.LeadershipLevelArr[15] = 69;
		this.LeadershipLevelArr[16] = 70;
		this.LeadershipLevelArr[17] = 71;
		this.LeadershipLevelArr[18] = 72;
		this.LeadershipLevelArr[19] = 73;
		this.LeadershipLevelArr[20] = 74;
		this.LeadershipLevelArr[21] = 75;
		this.LeadershipLevelArr[22] = 76;
		this.LeadershipLevelArr[23] = 77;
		this.LeadershipLevelArr[24] = 78;
		this.LeadershipLevelArr[25] = 79;
		this.LeadershipLevelArr[26] = 80;
		this.LeadershipLevelArr[27] = 81;
		this.LeadershipLevelArr[28] = 82;
		this.LeadershipLevelArr[29] = 83;
		this.LeadershipLevelArr[30] = 84;
		this.LeadershipLevelArr[31] = 85;
		this.LeadershipLevelArr[32] = 86;
		this.LeadershipLevelArr[33] = 87;
		this.LeadershipLevelArr[34] = 88;
		this.LeadershipLevelArr[35] = 89;
		this.LeadershipLevelArr[36] = 90;
		this.LeadershipLevelArr[37] = 91;
		this.LeadershipLevelArr[38] = 92;
		this.LeadershipLevelArr[39] = 93;
		this.LeadershipLevelArr[40] = 94;
		this.LeadershipLevelArr[41] = 95;
		this.LeadershipLevelArr[42] = 96;
		this.LeadershipLevelArr[43] = 97;
		this.LeadershipLevelArr[44] = 98;
		this.LeadershipLevelArr[45] = 99;
		this.LeadershipLevelArr[46] = 100;
		this.LeadershipLevelArr[47] = 101;
		this.LeadershipLevelArr[48] = 102;
		this.LeadershipLevelArr[49] = 103;
		this.LeadershipLevelArr[50] = 104;
		this.LeadershipLevelArr[51] = 105;
		this.LeadershipLevelArr[52] = 106;
		this.LeadershipLevelArr[53] = 107;
		this.LeadershipLevelArr[54] = 108;
		this.LeadershipLevelArr[55] = 109;
		this.LeadershipLevelArr[56] = 110;
		this.LeadershipLevelArr[57] = 111;
		this.LeadershipLevelArr[58] = 112;
		this.LeadershipLevelArr[59] = 113;
		this.LeadershipLevelArr[60] = 114;
		this.LeadershipLevelArr[61] = 114;
		this.LeadershipLevelArr[62] = 114;
		this.LeadershipLevelArr[63] = 114;
		this.LeadershipLevelArr[64] = 114;
		this.LeadershipLevelArr[65] = 114;
		this.LeadershipLevelArr[66] = 114;
		this.LeadershipLevelArr[67] = 114;
		this.LeadershipLevelArr[68] = 114;
		this.LeadershipLevelArr[69] = 114;
		this.LeadershipLevelArr[70] = 114;
		this.LeadershipLevelArr[71] = 114;
		this.LeadershipLevelArr[72] = 114;
		this.LeadershipLevelArr[73] = 114;
		this.LeadershipLevelArr[74] = 114;
		this.LeadershipLevelArr[75] = 114;
		this.LeadershipLevelArr[76] = 114;
		this.LeadershipLevelArr[77] = 114;
		this.LeadershipLevelArr[78] = 114;
		this.LeadershipLevelArr[79] = 114;
		this.LeadershipLevelArr[80] = 114;
		this.LeadershipLevelArr[81] = 114;
		this.LeadershipLevelArr[82] = 114;
		this.LeadershipLevelArr[83] = 114;
		this.LeadershipLevelArr[84] = 114;
		this.LeadershipLevelArr[85] = 114;
		this.LeadershipLevelArr[86] = 114;
		this.LeadershipLevelArr[87] = 114;
		this.LeadershipLevelArr[88] = 114;
		this.LeadershipLevelArr[89] = 114;
		this.LeadershipLevelArr[90] = 114;
		this.LeadershipLevelArr[91] = 114;
		this.LeadershipLevelArr[92] = 114;
		this.LeadershipLevelArr[93] = 114;
		this.LeadershipLevelArr[94] = 114;
		this.LeadershipLevelArr[95] = 114;
		this.LeadershipLevelArr[96] = 114;
		this.LeadershipLevelArr[97] = 114;
		this.LeadershipLevelArr[98] = 114;
		this.LeadershipLevelArr[99] = 114;
		this.LeadershipLevelArr[100] = 114;
		this.LeadershipLevelArr[101] = 114;
		// Only indices 0 to 15 are set: 0, then pairs rising by 5 up to 30, then 35, 40 and 45.
		// Indices 16 to 101 keep the value i written by InitPlayerInfo.
		this.LeadershipVipArr[0] = 0;
		this.LeadershipVipArr[1] = 5;
		this.LeadershipVipArr[2] = 5;
		this.LeadershipVipArr[3] = 10;
		this.LeadershipVipArr[4] = 10;
		this.LeadershipVipArr[5] = 15;
		this.LeadershipVipArr[6] = 15;
		this.LeadershipVipArr[7] = 20;
		this.LeadershipVipArr[8] = 20;
		this.LeadershipVipArr[9] = 25;
		this.LeadershipVipArr[10] = 25;
		this.LeadershipVipArr[11] = 30;
		this.LeadershipVipArr[12] = 30;
		this.LeadershipVipArr[13] = 35;
		this.LeadershipVipArr[14] = 40;
		this.LeadershipVipArr[15] = 45;
		// Seven values, one per index 0 to 6, the same count as the MaxStarLevelNum default. For
		// example, index 3 holds 10.
		this.CardStarLeadershipArr[0] = 1;
		this.CardStarLeadershipArr[1] = 4;
		this.CardStarLeadershipArr[2] = 6;
		this.CardStarLeadershipArr[3] = 10;
		this.CardStarLeadershipArr[4] = 16;
		this.CardStarLeadershipArr[5] = 22;
		this.CardStarLeadershipArr[6] = 28;
		// All 102 slots are set and rise from index 1 on, since indices 0 and 1 are both 0. The
		// step from one index to the next grows, for example from 9 to 10 it is 780 - 640 = 140.
		this.LevelUpExpArr[0] = 0;
		this.LevelUpExpArr[1] = 0;
		this.LevelUpExpArr[2] = 80;
		this.LevelUpExpArr[3] = 160;
		this.LevelUpExpArr[4] = 240;
		this.LevelUpExpArr[5] = 320;
		this.LevelUpExpArr[6] = 400;
		this.LevelUpExpArr[7] = 480;
		this.LevelUpExpArr[8] = 560;
		this.LevelUpExpArr[9] = 640;
		this.LevelUpExpArr[10] = 780;
		this.LevelUpExpArr[11] = 980;
		this.LevelUpExpArr[12] = 1260;
		this.LevelUpExpArr[13] = 1620;
		this.LevelUpExpArr[14] = 2080;
		this.LevelUpExpArr[15] = 2660;
		this.LevelUpExpArr[16] = 3370;
		this.LevelUpExpArr[17] = 4210;
		this.LevelUpExpArr[18] = 5190;
		this.LevelUpExpArr[19] = 6310;
		this.LevelUpExpArr[20] = 7570;
		this.LevelUpExpArr[21] = 8840;
		this.LevelUpExpArr[22] = 10120;
		this.LevelUpExpArr[23] = 11410;
		this.LevelUpExpArr[24] = 12710;
		this.LevelUpExpArr[25] = 14020;
		this.LevelUpExpArr[26] = 15370;
		this.LevelUpExpArr[27] = 16970;
		this.LevelUpExpArr[28] = 18730;
		this.LevelUpExpArr[29] = 20550;
		this.LevelUpExpArr[30] = 22435;
		this.LevelUpExpArr[31] = 24385;
		this.LevelUpExpArr[32] = 26710;
		this.LevelUpExpArr[33] = 29270;
		this.LevelUpExpArr[34] = 32075;
		this.LevelUpExpArr[35] = 35305;
		this.LevelUpExpArr[36] = 38805;
		this.LevelUpExpArr[37] = 42405;
		this.LevelUpExpArr[38] = 46475;
		this.LevelUpExpArr[39] = 51035;
		this.LevelUpExpArr[40] = 55715;
		this.LevelUpExpArr[41] = 60915;
		this.LevelUpExpArr[42] = 66655;
		this.LevelUpExpArr[43] = 72955;
		this.LevelUpExpArr[44] = 79835;
		// The step here is 130975 - 79835 = 51140, against 79835 - 72955 = 6880 one index earlier.
		// Index 50 shows another jump of 269710 - 186845 = 82865.
		this.LevelUpExpArr[45] = 130975;
		this.LevelUpExpArr[46] = 143125;
		this.LevelUpExpArr[47] = 156925;
		this.LevelUpExpArr[48] = 171725;
		this.LevelUpExpArr[49] = 186845;
		this.LevelUpExpArr[50] = 269710;
		this.LevelUpExpArr[51] = 290710;
		this.LevelUpExpArr[52] = 313150;
		this.LevelUpExpArr[53] = 336030;
		this.LevelUpExpArr[54] = 359350;
		this.LevelUpExpArr[55] = 383110;
		this.LevelUpExpArr[56] = 407310;
		this.LevelUpExpArr[57] = 431950;
		this.LevelUpExpArr[58] = 457030;
		this.LevelUpExpArr[59] = 482550;
		this.LevelUpExpArr[60] = 508510;
		this.LevelUpExpArr[61] = 534910;
		this.LevelUpExpArr[62] = 562750;
		this.LevelUpExpArr[63] = 591590;
		this.LevelUpExpArr[64] = 621430;
		this.LevelUpExpArr[65] = 652270;
		this.LevelUpExpArr[66] = 684110;
		this.LevelUpExpArr[67] = 716950;
		this.LevelUpExpArr[68] = 750790;
		this.LevelUpExpArr[69] = 785630;
		this.LevelUpExpArr[70] = 821470;
		this.LevelUpExpArr[71] = 858310;
		this.LevelUpExpArr[72] = 896590;
		this.LevelUpExpArr[73] = 936310;
		this.LevelUpExpArr[74] = 977470;
		this.LevelUpExpArr[75] = 1020070;
		this.LevelUpExpArr[76] = 1064110;
		this.LevelUpExpArr[77] = 1109590;
		this.LevelUpExpArr[78] = 1156510;
		this.LevelUpExpArr[79] = 1204870;
		this.LevelUpExpArr[80] = 1254670;
		this.LevelUpExpArr[81] = 1305910;
		this.LevelUpExpArr[82] = 1359590;
		this.LevelUpExpArr[83] = 1415710;
		this.LevelUpExpArr[84] = 1474270;
		this.LevelUpExpArr[85] = 1535270;
		this.LevelUpExpArr[86] = 1598710;
		this.LevelUpExpArr[87] = 1664590;
		this.LevelUpExpArr[88] = 1732910;
		this.LevelUpExpArr[89] = 1803670;
		this.LevelUpExpArr[90] = 1876870;
		this.LevelUpExpArr[91] = 1952510;
		this.LevelUpExpArr[92] = 2031590;
		this.LevelUpExpArr[93] = 2114110;
		this.LevelUpExpArr[94] = 2200070;
		this.LevelUpExpArr[95] = 2289470;
		this.LevelUpExpArr[96] = 2382310;
		this.LevelUpExpArr[97] = 2478590;
		this.LevelUpExpArr[98] = 2578310;
		this.LevelUpExpArr[99] = 2681470;
		this.LevelUpExpArr[100] = 2788070;
		// The last slot, index MaxLevelNum - 1 by default. Its value is far above index 100.
		this.LevelUpExpArr[101] = 99999999;
		// Stamina by player level. Index 0 is 0, index 1 is 50, and it rises by 1 or 2 per level
		// up to 120 at index 60. Later indices stay flat at the index 60 value.
		this.LevelUpActionArr[0] = 0;
		this.LevelUpActionArr[1] = 50;
		this.LevelUpActionArr[2] = 51;
		this.LevelUpActionArr[3] = 52;
		this.LevelUpActionArr[4] = 53;
		this.LevelUpActionArr[5] = 54;
		this.LevelUpActionArr[6] = 55;
		this.LevelUpActionArr[7] = 56;
		this.LevelUpActionArr[8] = 57;
		this.LevelUpActionArr[9] = 58;
		this.LevelUpActionArr[10] = 60;
		this.LevelUpActionArr[11] = 61;
		this.LevelUpActionArr[12] = 62;
		this.LevelUpActionArr[13] = 63;
		this.LevelUpActionArr[14] = 64;
		this.LevelUpActionArr[15] = 66;
		this.LevelUpActionArr[16] = 67;
		this.LevelUpActionArr[17] = 68;
		this.LevelUpActionArr[18] = 69;
		this.LevelUpActionArr[19] = 70;
		this.LevelUpActionArr[20] = 72;
		this.LevelUpActionArr[21] = 73;
		this.LevelUpActionArr[22] = 74;
		this.LevelUpActionArr[23] = 75;
		this.LevelUpActionArr[24] = 76;
		this.LevelUpActionArr[25] = 78;
		this.LevelUpActionArr[26] = 79;
		this.LevelUpActionArr[27] = 80;
		this.LevelUpActionArr[28] = 81;
		this.LevelUpActionArr[29] = 82;
		this.LevelUpActionArr[30] = 84;
		this.LevelUpActionArr[31] = 85;
		this.LevelUpActionArr[32] = 86;
		this.LevelUpActionArr[33] = 87;
		this.LevelUpActionArr[34] = 88;
		this.LevelUpActionArr[35] = 90;
		this.LevelUpActionArr[36] = 91;
		this.LevelUpActionArr[37] = 92;
		this.LevelUpActionArr[38] = 93;
		this.LevelUpActionArr[39] = 94;
		this.LevelUpActionArr[40] = 96;
		this.LevelUpActionArr[41] = 97;
		this.LevelUpActionArr[42] = 98;
		this.LevelUpActionArr[43] = 99;
		this.LevelUpActionArr[44] = 100;
		this.LevelUpActionArr[45] = 102;
		this.LevelUpActionArr[46] = 103;
		this.LevelUpActionArr[47] = 104;
		this.LevelUpActionArr[48] = 105;
		this.LevelUpActionArr[49] = 106;
		this.LevelUpActionArr[50] = 108;
		this.LevelUpActionArr[51] = 109;
		this.LevelUpActionArr[52] = 110;
		this.LevelUpActionArr[53] = 111;
		this.LevelUpActionArr[54] = 112;
		this.LevelUpActionArr[55] = 113;
		this.LevelUpActionArr[56] = 115;
		this.LevelUpActionArr[57] = 117;
		this.LevelUpActionArr[58] = 118;
		this.LevelUpActionArr[59] = 119;
		this.LevelUpActionArr[60] = 120;
		// Bounded by the array length rather than MaxLevelNum, so it copies index 60 into every
		// slot the allocated array actually has.
		for (var i = 61; i < this.LevelUpActionArr.Length; i++) this.LevelUpActionArr[i] = this.LevelUpActionArr[60];
		// Rows 1 to 6 are filled at levels 0 to 80 only. Levels 81 to 101 keep the 50 x level
		// placeholder, so [1, 81] = 4050, below [1, 80]. Row 1 matches 18.75 × (j - 1) × (j + 2)
		// rounded down, where j is the level index. For example, j = 3 gives 187.5, stored as 187,
		// and j = 80 gives 121462.5, stored as 121462.
		this.CardLevelUpExpArr[1, 0] = 0;
		this.CardLevelUpExpArr[1, 1] = 0;
		this.CardLevelUpExpArr[1, 2] = 75;
		this.CardLevelUpExpArr[1, 3] = 187;
		this.CardLevelUpExpArr[1, 4] = 337;
		this.CardLevelUpExpArr[1, 5] = 525;
		this.CardLevelUpExpArr[1, 6] = 750;
		this.CardLevelUpExpArr[1, 7] = 1012;
		this.CardLevelUpExpArr[1, 8] = 1312;
		this.CardLevelUpExpArr[1, 9] = 1650;
		this.CardLevelUpExpArr[1, 10] = 2025;
		this.CardLevelUpExpArr[1, 11] = 2437;
		this.CardLevelUpExpArr[1, 12] = 2887;
		this.CardLevelUpExpArr[1, 13] = 3375;
		this.CardLevelUpExpArr[1, 14] = 3900;
		this.CardLevelUpExpArr[1, 15] = 4462;
		this.CardLevelUpExpArr[1, 16] = 5062;
		this.CardLevelUpExpArr[1, 17] = 5700;
		this.CardLevelUpExpArr[1, 18] = 6375;
		this.CardLevelUpExpArr[1, 19] = 7087;
		this.CardLevelUpExpArr[1, 20] = 7837;
		this.CardLevelUpExpArr[1, 21] = 8625;
		this.CardLevelUpExpArr[1, 22] = 9450;
		this.CardLevelUpExpArr[1, 23] = 10312;
		this.CardLevelUpExpArr[1, 24] = 11212;
		this.CardLevelUpExpArr[1, 25] = 12150;
		this.CardLevelUpExpArr[1, 26] = 13125;
		this.CardLevelUpExpArr[1, 27] = 14137;
		this.CardLevelUpExpArr[1, 28] = 15187;
		this.CardLevelUpExpArr[1, 29] = 16275;
		this.CardLevelUpExpArr[1, 30] = 17400;
		this.CardLevelUpExpArr[1, 31] = 18562;
		this.CardLevelUpExpArr[1, 32] = 19762;
		this.CardLevelUpExpArr[1, 33] = 21000;
		this.CardLevelUpExpArr[1, 34] = 22275;
		this.CardLevelUpExpArr[1, 35] = 23587;
		this.CardLevelUpExpArr[1, 36] = 24937;
		this.CardLevelUpExpArr[1, 37] = 26325;
		this.CardLevelUpExpArr[1, 38] = 27750;
		this.CardLevelUpExpArr[1, 39] = 29212;
		this.CardLevelUpExpArr[1, 40] = 30712;
		this.CardLevelUpExpArr[1, 41] = 32250;
		this.CardLevelUpExpArr[1, 42] = 33825;
		this.CardLevelUpExpArr[1, 43] = 35437;
		this.CardLevelUpExpArr[1, 44] = 37087;
		this.CardLevelUpExpArr[1, 45] = 38775;
		this.CardLevelUpExpArr[1, 46] = 40500;
		this.CardLevelUpExpArr[1, 47] = 42262;
		this.CardLevelUpExpArr[1, 48] = 44062;
		this.CardLevelUpExpArr[1, 49] = 45900;
		this.CardLevelUpExpArr[1, 50] = 47775;
		this.CardLevelUpExpArr[1, 51] = 49687;
		this.CardLevelUpExpArr[1, 52] = 51637;
		this.CardLevelUpExpArr[1, 53] = 53625;
		this.CardLevelUpExpArr[1, 54] = 55650;
		this.CardLevelUpExpArr[1, 55] = 57712;
		this.CardLevelUpExpArr[1, 56] = 59812;
		this.CardLevelUpExpArr[1, 57] = 61950;
		this.CardLevelUpExpArr[1, 58] = 64125;
		this.CardLevelUpExpArr[1, 59] = 66337;
		this.CardLevelUpExpArr[1, 60] = 68587;
		this.CardLevelUpExpArr[1, 61] = 70875;
		this.CardLevelUpExpArr[1, 62] = 73200;
		this.CardLevelUpExpArr[1, 63] = 75562;
		this.CardLevelUpExpArr[1, 64] = 77962;
		this.CardLevelUpExpArr[1, 65] = 80400;
		this.CardLevelUpExpArr[1, 66] = 82875;
		this.CardLevelUpExpArr[1, 67] = 85387;
		this.CardLevelUpExpArr[1, 68] = 87937;
		this.CardLevelUpExpArr[1, 69] = 90525;
		this.CardLevelUpExpArr[1, 70] = 93150;
		this.CardLevelUpExpArr[1, 71] = 95812;
		this.CardLevelUpExpArr[1, 72] = 98512;
		this.CardLevelUpExpArr[1, 73] = 101250;
		this.CardLevelUpExpArr[1, 74] = 104025;
		this.CardLevelUpExpArr[1, 75] = 106837;
		this.CardLevelUpExpArr[1, 76] = 109687;
		this.CardLevelUpExpArr[1, 77] = 112575;
		this.CardLevelUpExpArr[1, 78] = 115500;
		this.CardLevelUpExpArr[1, 79] = 118462;
		this.CardLevelUpExpArr[1, 80] = 121462;
		// Row 2 matches 28.125 × (j - 1) × (j + 2) rounded down. For example, j = 2 gives 112.5,
		// stored as 112, and j = 40 gives 46068.75, stored as 46068.
		this.CardLevelUpExpArr[2, 0] = 0;
		this.CardLevelUpExpArr[2, 1] = 0;
		this.CardLevelUpExpArr[2, 2] = 112;
		this.CardLevelUpExpArr[2, 3] = 281;
		this.CardLevelUpExpArr[2, 4] = 506;
		this.CardLevelUpExpArr[2, 5] = 787;
		this.CardLevelUpExpArr[2, 6] = 1125;
		this.CardLevelUpExpArr[2, 7] = 1518;
		this.CardLevelUpExpArr[2, 8] = 1968;
		this.CardLevelUpExpArr[2, 9] = 2475;
		this.CardLevelUpExpArr[2, 10] = 3037;
		this.CardLevelUpExpArr[2, 11] = 3656;
		this.CardLevelUpExpArr[2, 12] = 4331;
		this.CardLevelUpExpArr[2, 13] = 5062;
		this.CardLevelUpExpArr[2, 14] = 5850;
		this.CardLevelUpExpArr[2, 15] = 6693;
		this.CardLevelUpExpArr[2, 16] = 7593;
		this.CardLevelUpExpArr[2, 17] = 8550;
		this.CardLevelUpExpArr[2, 18] = 9562;
		this.CardLevelUpExpArr[2, 19] = 10631;
		this.CardLevelUpExpArr[2, 20] = 11756;
		this.CardLevelUpExpArr[2, 21] = 12937;
		this.CardLevelUpExpArr[2, 22] = 14175;
		this.CardLevelUpExpArr[2, 23] = 15468;
		this.CardLevelUpExpArr[2, 24] = 16818;
		this.CardLevelUpExpArr[2, 25] = 18225;
		this.CardLevelUpExpArr[2, 26] = 19687;
		this.CardLevelUpExpArr[2, 27] = 21206;
		this.CardLevelUpExpArr[2, 28] = 22781;
		this.CardLevelUpExpArr[2, 29] = 24412;
		this.CardLevelUpExpArr[2, 30] = 26100;
		this.CardLevelUpExpArr[2, 31] = 27843;
		this.CardLevelUpExpArr[2, 32] = 29643;
		this.CardLevelUpExpArr[2, 33] = 31500;
		this.CardLevelUpExpArr[2, 34] = 33412;
		this.CardLevelUpExpArr[2, 35] = 35381;
		this.CardLevelUpExpArr[2, 36] = 37406;
		this.CardLevelUpExpArr[2, 37] = 39487;
		this.CardLevelUpExpArr[2, 38] = 41625;
		this.CardLevelUpExpArr[2, 39] = 43818;
		this.CardLevelUpExpArr[2, 40] = 46068;
		this.CardLevelUpExpArr[2, 41] = 48375;
		this.CardLevelUpExpArr[2, 42] = 50737;
		this.CardLevelUpExpArr[2, 43] = 53156;
		this.CardLevelUpExpArr[2, 44] = 55631;
		this.CardLevelUpExpArr[2, 45] = 58162;
		this.CardLevelUpExpArr[2, 46] = 60750;
		this.CardLevelUpExpArr[2, 47] = 63393;
		this.CardLevelUpExpArr[2, 48] = 66093;
		this.CardLevelUpExpArr[2, 49] = 68850;
		this.CardLevelUpExpArr[2, 50] = 71662;
		this.CardLevelUpExpArr[2, 51] = 74531;
		this.CardLevelUpExpArr[2, 52] = 77456;
		this.CardLevelUpExpArr[2, 53] = 80437;
		this.CardLevelUpExpArr[2, 54] = 83475;
		this.CardLevelUpExpArr[2, 55] = 86568;
		this.CardLevelUpExpArr[2, 56] = 89718;
		this.CardLevelUpExpArr[2, 57] = 92925;
		this.CardLevelUpExpArr[2, 58] = 96187;
		this.CardLevelUpExpArr[2, 59] = 99506;
		this.CardLevelUpExpArr[2, 60] = 102881;
		this.CardLevelUpExpArr[2, 61] = 106312;
		this.CardLevelUpExpArr[2, 62] = 109800;
		this.CardLevelUpExpArr[2, 63] = 113343;
		this.CardLevelUpExpArr[2, 64] = 116943;
		this.CardLevelUpExpArr[2, 65] = 120600;
		this.CardLevelUpExpArr[2, 66] = 124312;
		this.CardLevelUpExpArr[2, 67] = 128081;
		this.CardLevelUpExpArr[2, 68] = 131906;
		this.CardLevelUpExpArr[2, 69] = 135787;
		this.CardLevelUpExpArr[2, 70] = 139725;
		this.CardLevelUpExpArr[2, 71] = 143718;
		this.CardLevelUpExpArr[2, 72] = 147768;
		this.CardLevelUpExpArr[2, 73] = 151875;
		this.CardLevelUpExpArr[2, 74] = 156037;
		this.CardLevelUpExpArr[2, 75] = 160256;
		this.CardLevelUpExpArr[2, 76] = 164531;
		this.CardLevelUpExpArr[2, 77] = 168862;
		this.CardLevelUpExpArr[2, 78] = 173250;
		this.CardLevelUpExpArr[2, 79] = 177693;
		this.CardLevelUpExpArr[2, 80] = 182193;
		// Row 3 matches 37.5 × (j - 1) × (j + 2), twice the row 1 factor. For example, j = 4 gives
		// 37.5 × 3 × 6 = 675.
		this.CardLevelUpExpArr[3, 0] = 0;
		this.CardLevelUpExpArr[3, 1] = 0;
		this.CardLevelUpExpArr[3, 2] = 150;
		this.CardLevelUpExpArr[3, 3] = 375;
		this.CardLevelUpExpArr[3, 4] = 675;
		this.CardLevelUpExpArr[3, 5] = 1050;
		this.CardLevelUpExpArr[3, 6] = 1500;
		this.CardLevelUpExpArr[3, 7] = 2025;
		this.CardLevelUpExpArr[3, 8] = 2625;
		this.CardLevelUpExpArr[3, 9] = 3300;
		this.CardLevelUpExpArr[3, 10] = 4050;
		this.CardLevelUpExpArr[3, 11] = 4875;
		this.CardLevelUpExpArr[3, 12] = 5775;
		this.CardLevelUpExpArr[3, 13] = 6750;
		this.CardLevelUpExpArr[3, 14] = 7800;
		this.CardLevelUpExpArr[3, 15] = 8925;
		this.CardLevelUpExpArr[3, 16] = 10125;
		this.CardLevelUpExpArr[3, 17] = 11400;
		this.CardLevelUpExpArr[3, 18] = 12750;
		this.CardLevelUpExpArr[3, 19] = 14175;
		this.CardLevelUpExpArr[3, 20] = 15675;
		this.CardLevelUpExpArr[3, 21] = 17250;
		this.CardLevelUpExpArr[3, 22] = 18900;
		this.CardLevelUpExpArr[3, 23] = 20625;
		this.CardLevelUpExpArr[3, 24] = 22425;
		this.CardLevelUpExpArr[3, 25] = 24300;
		this.CardLevelUpExpArr[3, 26] = 26250;
		this.CardLevelUpExpArr[3, 27] = 28275;
		this.CardLevelUpExpArr[3, 28] = 30375;
		this.CardLevelUpExpArr[3, 29] = 32550;
		this.CardLevelUpExpArr[3, 30] = 34800;
		this.CardLevelUpExpArr[3, 31] = 37125;
		this.CardLevelUpExpArr[3, 32] = 39525;
		this.CardLevelUpExpArr[3, 33] = 42000;
		this.CardLevelUpExpArr[3, 34] = 44550;
		this.CardLevelUpExpArr[3, 35] = 47175;
		this.CardLevelUpExpArr[3, 36] = 49875;
		this.CardLevelUpExpArr[3, 37] = 52650;
		this.CardLevelUpExpArr[3, 38] = 55500;
		this.CardLevelUpExpArr[3, 39] = 58425;
		this.CardLevelUpExpArr[3, 40] = 61425;
		this.CardLevelUpExpArr[3, 41] = 64500;
		this.CardLevelUpExpArr[3, 42] = 67650;
		this.CardLevelUpExpArr[3, 43] = 70875;
		this.CardLevelUpExpArr[3, 44] = 74175;
		this.CardLevelUpExpArr[3, 45] = 77550;
		this.CardLevelUpExpArr[3, 46] = 81000;
		this.CardLevelUpExpArr[3, 47] = 84525;
		this.CardLevelUpExpArr[3, 48] = 88125;
		this.CardLevelUpExpArr[3, 49] = 91800;
		this.CardLevelUpExpArr[3, 50] = 95550;
		this.CardLevelUpExpArr[3, 51] = 99375;
		this.CardLevelUpExpArr[3, 52] = 103275;
		this.CardLevelUpExpArr[3, 53] = 107250;
		this.CardLevelUpExpArr[3, 54] = 111300;
		this.CardLevelUpExpArr[3, 55] = 115425;
		this.CardLevelUpExpArr[3, 56] = 119625;
		this.CardLevelUpExpArr[3, 57] = 123900;
		this.CardLevelUpExpArr[3, 58] = 128250;
		this.CardLevelUpExpArr[3, 59] = 132675;
		this.CardLevelUpExpArr[3, 60] = 137175;
		this.CardLevelUpExpArr[3, 61] = 141750;
		this.CardLevelUpExpArr[3, 62] = 146400;
		this.CardLevelUpExpArr[3, 63] = 151125;
		this.CardLevelUpExpArr[3, 64] = 155925;
		this.CardLevelUpExpArr[3, 65] = 160800;
		this.CardLevelUpExpArr[3, 66] = 165750;
		this.CardLevelUpExpArr[3, 67] = 170775;
		this.CardLevelUpExpArr[3, 68] = 175875;
		this.CardLevelUpExpArr[3, 69] = 181050;
		this.CardLevelUpExpArr[3, 70] = 186300;
		this.CardLevelUpExpArr[3, 71] = 191625;
		this.CardLevelUpExpArr[3, 72] = 197025;
		this.CardLevelUpExpArr[3, 73] = 202500;
		this.CardLevelUpExpArr[3, 74] = 208050;
		this.CardLevelUpExpArr[3, 75] = 213675;
		this.CardLevelUpExpArr[3, 76] = 219375;
		this.CardLevelUpExpArr[3, 77] = 225150;
		this.CardLevelUpExpArr[3, 78] = 231000;
		this.CardLevelUpExpArr[3, 79] = 236925;
		this.CardLevelUpExpArr[3, 80] = 242925;
		// Row 4 matches 45 × (j - 1) × (j + 2). For example, j = 50 gives 45 × 49 × 52 = 114660.
		this.CardLevelUpExpArr[4, 0] = 0;
		this.CardLevelUpExpArr[4, 1] = 0;
		this.CardLevelUpExpArr[4, 2] = 180;
		this.CardLevelUpExpArr[4, 3] = 450;
		this.CardLevelUpExpArr[4, 4] = 810;
		this.CardLevelUpExpArr[4, 5] = 1260;
		this.CardLevelUpExpArr[4, 6] = 1800;
		this.CardLevelUpExpArr[4, 7] = 2430;
		this.CardLevelUpExpArr[4, 8] = 3150;
		this.CardLevelUpExpArr[4, 9] = 3960;
		this.CardLevelUpExpArr[4, 10] = 4860;
		this.CardLevelUpExpArr[4, 11] = 5850;
		this.CardLevelUpExpArr[4, 12] = 6930;
		this.CardLevelUpExpArr[4, 13] = 8100;
		this.CardLevelUpExpArr[4, 14] = 9360;
		this.CardLevelUpExpArr[4, 15] = 10710;
		this.CardLevelUpExpArr[4, 16] = 12150;
		this.CardLevelUpExpArr[4, 17] = 13680;
		this.CardLevelUpExpArr[4, 18] = 15300;
		this.CardLevelUpExpArr[4, 19] = 17010;
		this.CardLevelUpExpArr[4, 20] = 18810;
		this.CardLevelUpExpArr[4, 21] = 20700;
		this.CardLevelUpExpArr[4, 22] = 22680;
		this.CardLevelUpExpArr[4, 23] = 24750;
		this.CardLevelUpExpArr[4, 24] = 26910;
		this.CardLevelUpExpArr[4, 25] = 29160;
		this.CardLevelUpExpArr[4, 26] = 31500;
		this.CardLevelUpExpArr[4, 27] = 33930;
		this.CardLevelUpExpArr[4, 28] = 36450;
		this.CardLevelUpExpArr[4, 29] = 39060;
		this.CardLevelUpExpArr[4, 30] = 41760;
		this.CardLevelUpExpArr[4, 31] = 44550;
		this.CardLevelUpExpArr[4, 32] = 47430;
		this.CardLevelUpExpArr[4, 33] = 50400;
		this.CardLevelUpExpArr[4, 34] = 53460;
		this.CardLevelUpExpArr[4, 35] = 56610;
		this.CardLevelUpExpArr[4, 36] = 59850;
		this.CardLevelUpExpArr[4, 37] = 63180;
		this.CardLevelUpExpArr[4, 38] = 66600;
		this.CardLevelUpExpArr[4, 39] = 70110;
		this.CardLevelUpExpArr[4, 40] = 73710;
		this.CardLevelUpExpArr[4, 41] = 77400;
		this.CardLevelUpExpArr[4, 42] = 81180;
		this.CardLevelUpExpArr[4, 43] = 85050;
		this.CardLevelUpExpArr[4, 44] = 89010;
		this.CardLevelUpExpArr[4, 45] = 93060;
		this.CardLevelUpExpArr[4, 46] = 97200;
		this.CardLevelUpExpArr[4, 47] = 101430;
		this.CardLevelUpExpArr[4, 48] = 105750;
		this.CardLevelUpExpArr[4, 49] = 110160;
		this.CardLevelUpExpArr[4, 50] = 114660;
		this.CardLevelUpExpArr[4, 51] = 119250;
		this.CardLevelUpExpArr[4, 52] = 123930;
		this.CardLevelUpExpArr[4, 53] = 128700;
		this.CardLevelUpExpArr[4, 54] = 133560;
		this.CardLevelUpExpArr[4, 55] = 138510;
		this.CardLevelUpExpArr[4, 56] = 143550;
		this.CardLevelUpExpArr[4, 57] = 148680;
		this.CardLevelUpExpArr[4, 58] = 153900;
		this.CardLevelUpExpArr[4, 59] = 159210;
		this.CardLevelUpExpArr[4, 60] = 164610;
		this.CardLevelUpExpArr[4, 61] = 170100;
		this.CardLevelUpExpArr[4, 62] = 175680;
		this.CardLevelUpExpArr[4, 63] = 181350;
		this.CardLevelUpExpArr[4, 64] = 187110;
		this.CardLevelUpExpArr[4, 65] = 192960;
		this.CardLevelUpExpArr[4, 66] = 198900;
		this.CardLevelUpExpArr[4, 67] = 204930;
		this.CardLevelUpExpArr[4, 68] = 211050;
		this.CardLevelUpExpArr[4, 69] = 217260;
		this.CardLevelUpExpArr[4, 70] = 223560;
		this.CardLevelUpExpArr[4, 71] = 229950;
		this.CardLevelUpExpArr[4, 72] = 236430;
		this.CardLevelUpExpArr[4, 73] = 243000;
		this.CardLevelUpExpArr[4, 74] = 249660;
		this.CardLevelUpExpArr[4, 75] = 256410;
		this.CardLevelUpExpArr[4, 76] = 263250;
		this.CardLevelUpExpArr[4, 77] = 270180;
		this.CardLevelUpExpArr[4, 78] = 277200;
		this.CardLevelUpExpArr[4, 79] = 284310;
		this.CardLevelUpExpArr[4, 80] = 291510;
		// Row 5 matches 52.5 × (j - 1) × (j + 2). For example, j = 33 gives 52.5 × 32 × 35 =
		// 58800.
		this.CardLevelUpExpArr[5, 0] = 0;
		this.CardLevelUpExpArr[5, 1] = 0;
		this.CardLevelUpExpArr[5, 2] = 210;
		this.CardLevelUpExpArr[5, 3] = 525;
		this.CardLevelUpExpArr[5, 4] = 945;
		this.CardLevelUpExpArr[5, 5] = 1470;
		this.CardLevelUpExpArr[5, 6] = 2100;
		this.CardLevelUpExpArr[5, 7] = 2835;
		this.CardLevelUpExpArr[5, 8] = 3675;
		this.CardLevelUpExpArr[5, 9] = 4620;
		this.CardLevelUpExpArr[5, 10] = 5670;
		this.CardLevelUpExpArr[5, 11] = 6825;
		this.CardLevelUpExpArr[5, 12] = 8085;
		this.CardLevelUpExpArr[5, 13] = 9450;
		this.CardLevelUpExpArr[5, 14] = 10920;
		this.CardLevelUpExpArr[5, 15] = 12495;
		this.CardLevelUpExpArr[5, 16] = 14175;
		this.CardLevelUpExpArr[5, 17] = 15960;
		this.CardLevelUpExpArr[5, 18] = 17850;
		this.CardLevelUpExpArr[5, 19] = 19845;
		this.CardLevelUpExpArr[5, 20] = 21945;
		this.CardLevelUpExpArr[5, 21] = 24150;
		this.CardLevelUpExpArr[5, 22] = 26460;
		this.CardLevelUpExpArr[5, 23] = 28875;
		this.CardLevelUpExpArr[5, 24] = 31395;
		this.CardLevelUpExpArr[5, 25] = 34020;
		this.CardLevelUpExpArr[5, 26] = 36750;
		this.CardLevelUpExpArr[5, 27] = 39585;
		this.CardLevelUpExpArr[5, 28] = 42525;
		this.CardLevelUpExpArr[5, 29] = 45570;
		this.CardLevelUpExpArr[5, 30] = 48720;
		this.CardLevelUpExpArr[5, 31] = 51975;
		this.CardLevelUpExpArr[5, 32] = 55335;
		this.CardLevelUpExpArr[5, 33] = 58800;
		this.CardLevelUpExpArr[5, 34] = 62370;
		this.CardLevelUpExpArr[5, 35] = 66045;
		this.CardLevelUpExpArr[5, 36] = 69825;
		this.CardLevelUpExpArr[5, 37] = 73710;
		this.CardLevelUpExpArr[5, 38] = 77700;
		this.CardLevelUpExpArr[5, 39] = 81795;
		this.CardLevelUpExpArr[5, 40] = 85995;
		this.CardLevelUpExpArr[5, 41] = 90300;
		this.CardLevelUpExpArr[5, 42] = 94710;
		this.CardLevelUpExpArr[5, 43] = 99225;
		this.CardLevelUpExpArr[5, 44] = 103845;
		this.CardLevelUpExpArr[5, 45] = 108570;
		this.CardLevelUpExpArr[5, 46] = 113400;
		this.CardLevelUpExpArr[5, 47] = 118335;
		this.CardLevelUpExpArr[5, 48] = 123375;
		this.CardLevelUpExpArr[5, 49] = 128520;
		this.CardLevelUpExpArr[5, 50] = 133770;
		this.CardLevelUpExpArr[5, 51] = 139125;
		this.CardLevelUpExpArr[5, 52] = 144585;
		this.CardLevelUpExpArr[5, 53] = 150150;
		this.CardLevelUpExpArr[5, 54] = 155820;
		this.CardLevelUpExpArr[5, 55] = 161595;
		this.CardLevelUpExpArr[5, 56] = 167475;
		this.CardLevelUpExpArr[5, 57] = 173460;
		this.CardLevelUpExpArr[5, 58] = 179550;
		this.CardLevelUpExpArr[5, 59] = 185745;
		this.CardLevelUpExpArr[5, 60] = 192045;
		this.CardLevelUpExpArr[5, 61] = 198450;
		this.CardLevelUpExpArr[5, 62] = 204960;
		this.CardLevelUpExpArr[5, 63] = 211575;
		this.CardLevelUpExpArr[5, 64] = 218295;
		this.CardLevelUpExpArr[5, 65] = 225120;
		this.CardLevelUpExpArr[5, 66] = 232050;
		this.CardLevelUpExpArr[5, 67] = 239085;
		this.CardLevelUpExpArr[5, 68] = 246225;
		this.CardLevelUpExpArr[5, 69] = 253470;
		this.CardLevelUpExpArr[5, 70] = 260820;
		this.CardLevelUpExpArr[5, 71] = 268275;
		this.CardLevelUpExpArr[5, 72] = 275835;
		this.CardLevelUpExpArr[5, 73] = 283500;
		this.CardLevelUpExpArr[5, 74] = 291270;
		this.CardLevelUpExpArr[5, 75] = 299145;
		this.CardLevelUpExpArr[5, 76] = 307125;
		this.CardLevelUpExpArr[5, 77] = 315210;
		this.CardLevelUpExpArr[5, 78] = 323400;
		this.CardLevelUpExpArr[5, 79] = 331695;
		this.CardLevelUpExpArr[5, 80] = 340095;
		// Row 6 matches 60 × (j - 1) × (j + 2), the last row within the 7-row default. For
		// example, j = 80 gives 60 × 79 × 82 = 388680.
		this.CardLevelUpExpArr[6, 0] = 0;
		this.CardLevelUpExpArr[6, 1] = 0;
		this.CardLevelUpExpArr[6, 2] = 240;
		this.CardLevelUpExpArr[6, 3] = 600;
		this.CardLevelUpExpArr[6, 4] = 1080;
		this.CardLevelUpExpArr[6, 5] = 1680;
		this.CardLevelUpExpArr[6, 6] = 2400;
		this.CardLevelUpExpArr[6, 7] = 3240;
		this.CardLevelUpExpArr[6, 8] = 4200;
		this.CardLevelUpExpArr[6, 9] = 5280;
		this.CardLevelUpExpArr[6, 10] = 6480;
		this.CardLevelUpExpArr[6, 11] = 7800;
		this.CardLevelUpExpArr[6, 12] = 9240;
		this.CardLevelUpExpArr[6, 13] = 10800;
		this.CardLevelUpExpArr[6, 14] = 12480;
		this.CardLevelUpExpArr[6, 15] = 14280;
		this.CardLevelUpExpArr[6, 16] = 16200;
		this.CardLevelUpExpArr[6, 17] = 18240;
		this.CardLevelUpExpArr[6, 18] = 20400;
		this.CardLevelUpExpArr[6, 19] = 22680;
		this.CardLevelUpExpArr[6, 20] = 25080;
		this.CardLevelUpExpArr[6, 21] = 27600;
		this.CardLevelUpExpArr[6, 22] = 30240;
		this.CardLevelUpExpArr[6, 23] = 33000;
		this.CardLevelUpExpArr[6, 24] = 35880;
		this.CardLevelUpExpArr[6, 25] = 38880;
		this.CardLevelUpExpArr[6, 26] = 42000;
		this.CardLevelUpExpArr[6, 27] = 45240;
		this.CardLevelUpExpArr[6, 28] = 48600;
		this.CardLevelUpExpArr[6, 29] = 52080;
		this.CardLevelUpExpArr[6, 30] = 55680;
		this.CardLevelUpExpArr[6, 31] = 59400;
		this.CardLevelUpExpArr[6, 32] = 63240;
		this.CardLevelUpExpArr[6, 33] = 67200;
		this.CardLevelUpExpArr[6, 34] = 71280;
		this.CardLevelUpExpArr[6, 35] = 75480;
		this.CardLevelUpExpArr[6, 36] = 79800;
		this.CardLevelUpExpArr[6, 37] = 84240;
		this.CardLevelUpExpArr[6, 38] = 88800;
		this.CardLevelUpExpArr[6, 39] = 93480;
		this.CardLevelUpExpArr[6, 40] = 98280;
		this.CardLevelUpExpArr[6, 41] = 103200;
		this.CardLevelUpExpArr[6, 42] = 108240;
		this.CardLevelUpExpArr[6, 43] = 113400;
		this.CardLevelUpExpArr[6, 44] = 118680;
		this.CardLevelUpExpArr[6, 45] = 124080;
		this.CardLevelUpExpArr[6, 46] = 129600;
		this.CardLevelUpExpArr[6, 47] = 135240;
		this.CardLevelUpExpArr[6, 48] = 141000;
		this.CardLevelUpExpArr[6, 49] = 146880;
		this.CardLevelUpExpArr[6, 50] = 152880;
		this.CardLevelUpExpArr[6, 51] = 159000;
		this.CardLevelUpExpArr[6, 52] = 165240;
		this.CardLevelUpExpArr[6, 53] = 171600;
		this.CardLevelUpExpArr[6, 54] = 178080;
		this.CardLevelUpExpArr[6, 55] = 184680;
		this.CardLevelUpExpArr[6, 56] = 191400;
		this.CardLevelUpExpArr[6, 57] = 198240;
		this.CardLevelUpExpArr[6, 58] = 205200;
		this.CardLevelUpExpArr[6, 59] = 212280;
		this.CardLevelUpExpArr[6, 60] = 219480;
		this.CardLevelUpExpArr[6, 61] = 226800;
		this.CardLevelUpExpArr[6, 62] = 234240;
		this.CardLevelUpExpArr[6, 63] = 241800;
		this.CardLevelUpExpArr[6, 64] = 249480;
		this.CardLevelUpExpArr[6, 65] = 257280;
		this.CardLevelUpExpArr[6, 66] = 265200;
		this.CardLevelUpExpArr[6, 67] = 273240;
		this.CardLevelUpExpArr[6, 68] = 281400;
		this.CardLevelUpExpArr[6, 69] = 289680;
		this.CardLevelUpExpArr[6, 70] = 298080;
		this.CardLevelUpExpArr[6, 71] = 306600;
		this.CardLevelUpExpArr[6, 72] = 315240;
		this.CardLevelUpExpArr[6, 73] = 324000;
		this.CardLevelUpExpArr[6, 74] = 332880;
		this.CardLevelUpExpArr[6, 75] = 341880;
		this.CardLevelUpExpArr[6, 76] = 351000;
		this.CardLevelUpExpArr[6, 77] = 360240;
		this.CardLevelUpExpArr[6, 78] = 369600;
		this.CardLevelUpExpArr[6, 79] = 379080;
		this.CardLevelUpExpArr[6, 80] = 388680;
	}
	/// <summary>
	/// One row of the card table, holding the values for a single star indexed by level. An array
	/// of these in CardStarExp is the public form that CreateDataDict turns back into the private
	/// [star, level] table.
	/// </summary>
	[System.Serializable]
	public class LevelExp
	{
		public int[] ExpArr;
	}
}
