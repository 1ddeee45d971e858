/*
 * Builds skill configuration and copies it onto a SkillDataInfo. On first use without XML,
 * InitSkillInfo fills a full-size skill table and lets SetSkill fill it in. It then keeps only
 * entries with Star above -1 in SaveSkillInfoArr and stores star experience rows. CreateDataDict
 * rebuilds the star matrix from those saved rows and indexes the saved skills by ID, after which
 * SetData copies the default settings across.
 */
using UnityEngine;

[System.Serializable]
public partial class SkillDataInfoInner
{
	public int MaxSkillNum = 20000;
    /// <summary>
    /// Not serialized, so only SaveSkillInfoArr persists; this working table exists only after
    /// InitSkillInfo runs.
    /// </summary>
    [System.NonSerialized]
    private SkillInfoContent[] SkillInfoArr;
	
	public SkillInfoContent[] SaveSkillInfoArr;
	
	public int DefaultMaxSkillLevel = 10;
	public int DefaultMaxSkillStar = 4;
	public int[] DefaultSkillUpdatePercent;
	
	/// <summary>
	/// A square star-by-star matrix, rebuilt from DefaultSaveSkillStarLevel every time
	/// CreateDataDict runs.
	/// </summary>
	int[,] DefaultSkillUpStarValue;
	public SkillLevelValue[] DefaultSaveSkillStarLevel;
	
    public int[] DefaultPowerfulBase = new int[] { 10, 20, 40, 80, 160 };
    public int[] DefaultPowerfulFactor = new int[] { 5, 10, 20, 40, 80 };
    public int DefaultPowerfulStar = 10;

    public bool Inited;
	
	public SkillDataInfoInner() {
		
	}

    public virtual void SetData(bool usexml, SkillDataInfo cinfo)
    {
        // On this path, SaveSkillInfoArr and DefaultSaveSkillStarLevel must already be filled,
        // since CreateDataDict reads them directly.
        if (usexml || Inited)
        {
            CreateDataDict(cinfo);
        }
        else
        {
            InitSkillInfo();
            Inited = true;
            CreateDataDict(cinfo);
        }
        cinfo.MaxSkillNum = MaxSkillNum;
        cinfo.DefaultMaxSkillLevel = DefaultMaxSkillLevel;
		cinfo.DefaultMaxSkillStar = DefaultMaxSkillStar;
		cinfo.DefaultSkillUpdatePercent = DefaultSkillUpdatePercent;
		cinfo.DefaultSkillUpStarValue = DefaultSkillUpStarValue;
        cinfo.DefaultPowerfulBase = DefaultPowerfulBase;
        cinfo.DefaultPowerfulFactor = DefaultPowerfulFactor;
        cinfo.DefaultPowerfulStar = DefaultPowerfulStar;
    }
	public virtual void CreateDataDict(SkillDataInfo cinfo ){
		int i = 0;
		// Needs at least DefaultMaxSkillStar saved rows, each with that many entries; with 4
		// stars, 16 values are copied.
		DefaultSkillUpStarValue = new int[DefaultMaxSkillStar,DefaultMaxSkillStar];
		for(i = 0; i<DefaultMaxSkillStar; i++){
			for(int j = 0; j < DefaultMaxSkillStar; j++){
				int theexp = DefaultSaveSkillStarLevel[i].ExpArr[j];
				DefaultSkillUpStarValue[i,j] = theexp;
			}
		}
		cinfo.SkillInfoDict.Clear();
		int templength = SaveSkillInfoArr.Length;
		for(i = 0; i<templength; i++){
			// Dictionary.Add throws if two saved skills share an ID.
			cinfo.SkillInfoDict.Add(SaveSkillInfoArr[i].ID,SaveSkillInfoArr[i]);
		}
	}
	
	public virtual void InitSkillInfo(){
		int i = 0;
		    int j = 0;
            DefaultSkillUpdatePercent = new int[DefaultMaxSkillLevel];
            DefaultSkillUpStarValue = new int[DefaultMaxSkillStar, DefaultMaxSkillStar];
			for(i = 0;i<DefaultMaxSkillLevel; i++){
				DefaultSkillUpdatePercent[i] = 100;
			}
            for(i = 0; i<DefaultMaxSkillStar; i++) {
				for(j=0; j<DefaultMaxSkillStar;j++){
					DefaultSkillUpStarValue[i,j] = 10;
				}
			}
            SkillInfoArr = new SkillInfoContent[MaxSkillNum];
            for (i = 0; i < MaxSkillNum; i++)
            {
                SkillInfoArr[i] = new SkillInfoContent();
                SkillInfoArr[i].ID = i;
                SkillInfoArr[i].Name = string.Empty;
                SkillInfoArr[i].Describe = string.Empty;
                SkillInfoArr[i].PicID = 0;
                // Star -1 marks an unused slot; only slots whose Star ends up above -1 are saved.
                SkillInfoArr[i].Star = -1;
                SkillInfoArr[i].LVDescribe = new string[SkillInfoArr[i].MaxLevel + 1];

                for (j = 0; j < SkillInfoArr[i].MaxLevel + 1; j++)
                {
                    SkillInfoArr[i].LVDescribe[j] = string.Empty;
                }
            }
            // Runs after the blank table exists and before the star rows and saved list are built,
            // so whatever it changes there is captured.
            SetSkill();
			DefaultSaveSkillStarLevel = new SkillLevelValue[DefaultMaxSkillStar];
			for(i = 0; i < DefaultMaxSkillStar; i++){
				DefaultSaveSkillStarLevel[i] = new SkillLevelValue();
				DefaultSaveSkillStarLevel[i].ExpArr = new int[DefaultMaxSkillStar];
				for(j=0; j<DefaultMaxSkillStar;j++){
					DefaultSaveSkillStarLevel[i].ExpArr[j] = DefaultSkillUpStarValue[i,j];
				}
			}
			// Two passes, counting kept slots and then copying them in ID order; if only slots 3
			// and 7 have Star 0 or more, SaveSkillInfoArr has length 2.
			int tempneedsavenum = 0;
			for(i = 0; i < MaxSkillNum; i++){
				if(SkillInfoArr[i].Star > -1){
					tempneedsavenum ++;
				}
			}
			SaveSkillInfoArr = new SkillInfoContent[tempneedsavenum];
			j = 0;
			for(i = 0; i < MaxSkillNum; i++){
				if(SkillInfoArr[i].Star > -1){
					SaveSkillInfoArr[j] = SkillInfoArr[i];
					j++;
				}
			}
	}
}
