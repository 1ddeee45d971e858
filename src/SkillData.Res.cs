using UnityEngine;

public partial class SkillData
{
    /// <summary>
    /// Names the skill's pictures after its record: FinalNamePicName, the name picture GetFinalPic
    /// loads for a final cast, is the resource name BaseData.Name (the name of its object under
    /// "Skills"); PicName is BaseData.PicName, or the resource name as well when that is empty or
    /// onlyUseResName is on. Names already set are kept unless refresh is on; naming anew drops the
    /// pictures loaded so far, so they load again by the new names.
    /// </summary>
    public virtual void InitSkillRes(bool refresh, bool onlyUseResName)
    {
        if (!refresh && FinalNamePicName != string.Empty)
        {
            return;
        }

        string resName = BaseData.Name;
        FinalNamePicName = resName;
        if (onlyUseResName || BaseData.PicName == string.Empty)
        {
            PicName = resName;
        }
        else
        {
            PicName = BaseData.PicName;
        }
        Pic = null;
        FinalNamePic = null;
    }
}
