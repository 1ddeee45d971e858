/*
 * Defines a skill's stored record and the scene component that wraps it. BaseSkillDataClass holds
 * names, parameters and timing values for the source, bullet, target and map stages of a skill,
 * and SetData copies one record into another. SkillData pairs a record with textures and effect
 * objects. It resolves its final name picture either through ResManager assets or from Resources,
 * depending on the SkillManager found on the "Skills" object.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class BaseSkillDataClass
{
    public string Name;
    public int ID;
    public string ShowName;
    public int Level;
    public int Type;
    public int Param1;
    public int Param2;
    public int Param3;
    public int Param4;
    public string Info;
    public int Star;
    public string PicName;

    public bool UseFrontAction;
    public int SrcMoveType;
    public string SrcActionName;
    public float SrcActionDelayTime;
    public float SrcActionLastTime;
    public string[] SrcActionNameGroup;
    public string DestActionName;
    public float DestActionDelayTime;
    public float DestActionLastTime;
    public string[] DestActionNameGroup;
    public string SrcEffectName;
    public float SrcDelayTime;
    public float SrcLastTime;
    public string BulletEffectName;
    public float BulletDelayTime;
    public float BulletLastTime;
    public string DestEffectName;
    public float DestDelayTime;
    public float DestLastTime;
    public string SrcMapEffectName;
    public float SrcMapEffectDelayTime;
    public float SrcMapEffectLastTime;
    public string DestMapEffectName;
    public float DestMapEffectDelayTime;
    public float DestMapEffectLastTime;

    public string MapEffectName;
    public float MapDelayTime;
    public float MapLastTime;
    public float NumEffectDelayTime;
    public float HPEffectDelayTime;
    public float TurnActionTime;

    /// <summary>
    /// Strings start empty rather than null. Timing values start at -1, except the two action
    /// durations, which start at 0.2.
    /// </summary>
    public BaseSkillDataClass()
    {
        Name = string.Empty;
        ShowName = string.Empty;
        Info = string.Empty;
        PicName = string.Empty;
        SrcActionName = string.Empty;
        SrcActionDelayTime = -1;
        SrcActionLastTime = 0.2f;


        DestActionName = string.Empty;
        DestActionDelayTime = -1;
        DestActionLastTime = 0.2f;
        SrcEffectName = string.Empty;
        SrcDelayTime = -1;
        SrcLastTime = -1;


        BulletEffectName = string.Empty;
        BulletDelayTime = -1;
        BulletLastTime = -1;

        DestEffectName = string.Empty;
        DestDelayTime = -1;
        DestLastTime = -1;

        SrcMapEffectName = string.Empty;
        SrcMapEffectDelayTime = -1;
        SrcMapEffectLastTime = -1;

        DestMapEffectName = string.Empty;
        DestMapEffectDelayTime = -1;
        DestMapEffectLastTime = -1;

        MapEffectName = string.Empty;
        MapDelayTime = -1;
        MapLastTime = -1;
        NumEffectDelayTime = -1;
        HPEffectDelayTime = -1;
        TurnActionTime = -1;


    }

    /// <summary>
    /// Copies the fields listed here from skillBase. The two name groups get fresh arrays so the
    /// records do not share them, which requires both source groups to be non-null.
    /// </summary>
    public virtual void SetData(BaseSkillDataClass skillBase)
    {

        this.Name = skillBase.Name;
        this.ID = skillBase.ID;
        this.ShowName = skillBase.ShowName;
        this.Level = skillBase.Level;
        this.Type = skillBase.Type;
        this.Param1 = skillBase.Param1;
        this.Param2 = skillBase.Param2;
        this.Param3 = skillBase.Param3;
        this.Param4 = skillBase.Param4;
        this.Info = skillBase.Info;
        this.Star = skillBase.Star;
        this.PicName = skillBase.PicName;

        this.UseFrontAction = skillBase.UseFrontAction;
        this.SrcMoveType = skillBase.SrcMoveType;
        this.SrcActionName = skillBase.SrcActionName;
        this.DestActionName = skillBase.DestActionName;
        this.SrcEffectName = skillBase.SrcEffectName;
        this.BulletEffectName = skillBase.BulletEffectName;
        this.DestEffectName = skillBase.DestEffectName;
        this.MapEffectName = skillBase.MapEffectName;
        this.SrcMapEffectName = skillBase.SrcMapEffectName;
        this.DestMapEffectName = skillBase.DestMapEffectName;

        this.SrcActionNameGroup = new string[skillBase.SrcActionNameGroup.Length];
        this.DestActionNameGroup = new string[skillBase.DestActionNameGroup.Length];
        int i = 0;
        for (i = 0; i < SrcActionNameGroup.Length; i++)
        {
            this.SrcActionNameGroup[i] = skillBase.SrcActionNameGroup[i];
        }
        for (i = 0; i < DestActionNameGroup.Length; i++)
        {
            this.DestActionNameGroup[i] = skillBase.DestActionNameGroup[i];
        }

        this.SrcActionDelayTime = skillBase.SrcActionDelayTime;
        this.DestActionDelayTime = skillBase.DestActionDelayTime;
        this.SrcActionLastTime = skillBase.SrcActionLastTime;
        this.DestActionLastTime = skillBase.DestActionLastTime;
        this.SrcDelayTime = skillBase.SrcDelayTime;
        this.SrcLastTime = skillBase.SrcLastTime;
        this.DestDelayTime = skillBase.DestDelayTime;
        this.DestLastTime = skillBase.DestLastTime;
        this.BulletDelayTime = skillBase.BulletDelayTime;
        this.BulletLastTime = skillBase.BulletLastTime;
        this.SrcMapEffectDelayTime = skillBase.SrcMapEffectDelayTime;
        this.SrcMapEffectLastTime = skillBase.SrcMapEffectLastTime;
        this.DestMapEffectDelayTime = skillBase.DestMapEffectDelayTime;
        this.DestMapEffectLastTime = skillBase.DestMapEffectLastTime;
        this.MapDelayTime = skillBase.MapDelayTime;
        this.MapLastTime = skillBase.MapLastTime;
        this.NumEffectDelayTime = skillBase.NumEffectDelayTime;
        this.HPEffectDelayTime = skillBase.HPEffectDelayTime;

    }


}

[System.Serializable]
public partial class SkillData : MonoBehaviour
{
    private SkillManager _SkillManager;
    public BaseSkillDataClass BaseData;
    public Texture2D Pic;
    public Texture2D FinalNamePic;
    public string PicName;
    public string FinalNamePicName;
    public GameObject SrcEffect;
    public GameObject BulletEffect;
    public GameObject DestEffect;
    public GameObject MapEffect;


    /// <summary>
    /// BaseData starts as a default record, so a freshly built component already has one to read.
    /// </summary>
    public SkillData()
    {
        BaseData = new BaseSkillDataClass();
        PicName = string.Empty;
        FinalNamePicName = string.Empty;
    }


    public virtual void UpdateResFromBaseData()
    {
    }


    public virtual void UpdateBaseDataFromRes()
    {
    }

    /// <summary>
    /// Lookup order: the cached FinalNamePic first. Next, if the manager allows assets and
    /// ResManager reports asset use for "skill", the skill asset named FinalNamePicName. Otherwise
    /// a Resources load under card/old/.
    /// </summary>
    public virtual Texture2D GetFinalPic()
    {
        Texture2D retPic;

        if (FinalNamePic != null)
        {
            retPic = FinalNamePic;
        }
        else
        {
            string retPicName = FinalNamePicName;

            checkMgr();
            if (_SkillManager && _SkillManager.UseAsset && ResManager.GetRes().CheckUseAsset("skill"))
            {
                // Asset results are not stored in FinalNamePic, so each call on this path repeats
                // the lookup.
                retPic = ResManager.GetRes().GetTypeAsset(GameAssetType.ASSET_SKILL, retPicName) as Texture2D;
            }
            else
            {
                // Example: FinalNamePicName "fire" loads Resources path card/old/fire. A found
                // texture is cached so later calls skip the load; a missing one leaves the cache
                // null, and the next call tries again.
                retPicName = "card/old/" + retPicName;
                Texture2D tmppic = Resources.Load(retPicName, typeof(Texture2D)) as Texture2D;
                FinalNamePic = tmppic;
                retPic = tmppic;
            }
        }

        return retPic;
    }



    /// <summary>
    /// Finds the manager on the "Skills" object, which must exist, and reuses the cached reference
    /// afterwards.
    /// </summary>
    public virtual void checkMgr()
    {
        if (!_SkillManager)
        {
            _SkillManager = GameObject.Find("Skills").GetComponent(typeof(SkillManager)) as SkillManager;
        }
    }




    public virtual void Start()
    {
        // Resolving the manager at start spares the scene search on the first picture request.
        checkMgr();


    }




    public virtual void Main()
    {
    }
}
