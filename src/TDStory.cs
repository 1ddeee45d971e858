/*
 * Defines serializable TD story data. TDStoryContent groups a TDNodeContent array with map,
 * target, save-type, done-count and action-cost values, and each TDNodeContent carries a name,
 * text, AT info lines, rewards and enemies. TDStoryInfo owns the story array and loads its CInner
 * once through StartInfo, using the same DataSerializer path and GetInner fallback as the other
 * data components.
 */
using UnityEngine;

[System.Serializable]
public class TDStoryContent{
public int MaxTDNodeContentNum=105;
public int TDMapID;
public int TDMapTargetID=2;
public int TDSaveTypeID;
public int TDDoneMaxNum=2;
public int TDCostAction;
public TDNodeContent[] TDNodeContentArr;
}


[System.Serializable]
public class TDNodeContent{
public int ID=-1;
public string Name=string.Empty;
public string Content=string.Empty;
/// <summary>
/// Static sizes shared by every node; the numbered constructor sizes its arrays from them, and
/// GetATInfo reads this many ATInfo entries.
/// </summary>
[System.NonSerialized]
public static int MaxATInfoNum=5; 
public string[] ATInfo;
[System.NonSerialized]
public static int MaxRewardPicNum=6;
public int[] RewardType;
public int[] RewardPicID;
/// <summary>
/// Private and not marked SerializeField, so Unity does not save it; only the numbered constructor
/// fills it, with nulls.
/// </summary>
private Texture2D[] RewardPicTexture;
public int Exp;
public int Money;
[System.NonSerialized]
public static int MaxEnemyNum=6;
public int[] EnemyID;
public int[] EnemyStar;
public int[] EnemyLevel;
/// <summary>
/// Appends each of the first MaxATInfoNum entries plus a newline, so entries "a" to "e" give five
/// lines, each ending in a newline; a null entry adds only its newline. ATInfo needs at least
/// MaxATInfoNum entries.
/// </summary>
public virtual string GetATInfo(){
string str=string.Empty;
	for(var i=0;i<MaxATInfoNum;i++){
	str+=ATInfo[i];
	str+="\n";
	}
	return str;
}
/// <summary>
/// Leaves every array null, unlike the numbered constructor.
/// </summary>
public TDNodeContent(){}

/// <summary>
/// Fills placeholder values from num. For 7, Name is "NM 7", Content is "CT 7" and ATInfo[2] is
/// "AT2: 7 ". Reward slots get type 0 and picture -1, and enemy slots get ID -1, star 1 and level
/// 1.
/// </summary>
public TDNodeContent(int num){
int i;
ID=num;
Name="NM "+num;
Content="CT "+num;
ATInfo=new string[MaxATInfoNum];
	for(i=0;i<MaxATInfoNum;i++)
		ATInfo[i]="AT"+i+": "+num+" ";
	RewardType=new int[MaxRewardPicNum];
	RewardPicID=new int[MaxRewardPicNum];
	RewardPicTexture=new Texture2D[MaxRewardPicNum];
	for(i=0;i<MaxRewardPicNum;i++){
		RewardType[i]=0;
		RewardPicID[i]=-1;
		RewardPicTexture[i]=null;
	}

	EnemyID=new int[MaxEnemyNum];
	EnemyStar=new int[MaxEnemyNum];
	EnemyLevel=new int[MaxEnemyNum];
	for(i=0;i<MaxEnemyNum;i++){
		EnemyID[i]=-1;
		EnemyStar[i]=1;
		EnemyLevel[i]=1;
	}
}
}


[System.Serializable]
public class TDStoryInfo:MonoBehaviour{
[System.NonSerialized]
public static int[] TDBuyCostArr= new int[]{50,50,50,-1,-1,-1,-1,-1,-1,50,50,-1}; 
[System.NonSerialized]
public int MaxTDStoryContentNum=11;
[System.NonSerialized]
public TDStoryContent[] TDStoryContentArr;
public TextAsset InfoText;
public TDDataInfoInner CInner;
public bool Inited=false;

/// <summary>
/// Follows the same steps as the other GetInner methods: create CInner if it is null, clear Inited
/// when fresh, then call SetData(false, this) on every call.
/// </summary>
public virtual TDDataInfoInner GetInner(bool fresh){
	if(CInner==null||!CInner.Inited){
		if(CInner==null)
	 	CInner=new  TDDataInfoInner();
	}
	if(fresh)
		CInner.Inited=false;
	this.CInner.SetData(false,this);
	return CInner;
}

public virtual TDDataInfoInner GetInnerCons(){
	return new TDDataInfoInner();
	}

/// <summary>
/// Runs once per component. With InfoText it needs a Tools object holding a DataSerializer;
/// otherwise it falls back to GetInner(false).
/// </summary>
public virtual void StartInfo(){
	if(Inited){
		return;
		}
	Inited=true;
	if(InfoText){
		var dit=GameObject.Find("Tools").GetComponent(typeof(DataSerializer))as DataSerializer;
		if(dit){
			CInner=dit.InfoLoad(InfoText,GetInnerCons())as TDDataInfoInner;
			}
		CInner.SetData(true,this);
	   }
	   else{
		   GetInner(false);
		   }
	}
}
