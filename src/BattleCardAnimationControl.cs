using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The animation part of a battle card (the child "BattleCardAnimationBase" of the battle card
/// prefab, renamed per position and battle number). BattleCardControl puts the card's pictures on
/// these objects in InitCard; this component switches them on and off while the card fights:
/// the full-size layers show while the card acts, the picture blinks when it is hit, the effect
/// layer shows at full rage and the next-action badge follows the card's action arrangement.
/// </summary>
[Serializable]
public class BattleCardAnimationControl : MonoBehaviour
{
    public GameObject ShowObject;
    public GameObject FrontShowObject;
    public GameObject BackObject;
    public GameObject ClassObject;
    public GameObject FrameObject;
    public GameObject EffectShowObject;
    public GameObject FullShowObject;
    public GameObject FullFrontShowObject;
    public GameObject FullEffectShowObject;
    public GameObject BossFrontShowObject;
    public GameObject BossBackShowObject;
    public GameObject ActionNextObject;

    // Action arrangement slots: 0 to 2 show the arranged actions, 3 to 5 the arrangement type.
    public GameObject[] ActObject = new GameObject[0];
    public Texture2D[] ShowActTex = new Texture2D[0];
    public Texture2D[] ShowActNumberTex = new Texture2D[0];

    // Set by BattleCardControl.InitCard: the arranged action IDs (-1 none), their count and type.
    [NonSerialized]
    public int[] ActData = new int[0];
    [NonSerialized]
    public int ActTypeID = -1;
    [NonSerialized]
    public int AllActNum;

    // A combined attack starts DefaultFirstCombineDelay + place * DefaultCombineDelay seconds late.
    public float DefaultCombineDelay = 0.2f;
    public float DefaultFirstCombineDelay = 0f;

    [NonSerialized]
    public BattleCore Battle;

    private bool HasEffectShow;
    private bool HasFullFrontShow;
    private bool HasFullEffectShow;
    private int NowActNum;
    private int LastActTurnNum = -1;

    /// <summary>
    /// Rage level from the SP bar: 0 (below 10), 1 (10 to 19) or 2 (full). The card's effect layer
    /// shows at level 2 only.
    /// </summary>
    public virtual void SetRage(int rage)
    {
        if (EffectShowObject)
        {
            EffectShowObject.SetActive(HasEffectShow && rage >= 2);
        }
    }

    /// <summary>
    /// Runs once InitCard has set the pictures. The layers InitCard switched on are the ones that
    /// have a picture; they are remembered, then the full-size layers are hidden until the card
    /// acts and the rage starts at 0.
    /// </summary>
    public virtual IEnumerator InitControl()
    {
        HasEffectShow = EffectShowObject && EffectShowObject.activeSelf;
        HasFullFrontShow = FullFrontShowObject && FullFrontShowObject.activeSelf;
        HasFullEffectShow = FullEffectShowObject && FullEffectShowObject.activeSelf;
        NowActNum = 0;
        LastActTurnNum = -1;
        SetFullShow(false);
        SetRage(0);
        yield break;
    }

    /// <summary>
    /// Plays one action of the card: waits delayTime (plus combDelay in a combined attack, so the
    /// action starts when the card reaches the meeting point), then for lastTime shows the
    /// full-size layers if the card is the caster, or hides its picture if it is hit without
    /// shield. A negative time counts as 0. A caster also moves its next-action badge on, once per
    /// turn.
    /// </summary>
    public virtual IEnumerator PlayAction(string actionName, float delayTime, float lastTime, int turnNum, bool caster, bool shield, UnityScript.Lang.Array combData, float combDelay, int combIndex)
    {
        float waitTime = Mathf.Max(0f, delayTime);
        if (combIndex >= 0)
        {
            waitTime += Mathf.Max(0f, combDelay);
        }
        if (waitTime > 0f)
        {
            yield return new WaitForSeconds(waitTime);
        }
        if (caster)
        {
            SetFullShow(true);
            if (turnNum != LastActTurnNum)
            {
                LastActTurnNum = turnNum;
                NowActNum++;
                SetNextAction();
            }
        }
        else if (!shield && ShowObject)
        {
            ShowObject.SetActive(false);
        }
        yield return new WaitForSeconds(Mathf.Max(0f, lastTime));
        if (caster)
        {
            SetFullShow(false);
        }
        else if (!shield && ShowObject)
        {
            ShowObject.SetActive(true);
        }
    }

    // The full picture always shows; its front and effect layers only when they have a picture.
    private void SetFullShow(bool show)
    {
        if (FullShowObject)
        {
            FullShowObject.SetActive(show);
        }
        if (FullFrontShowObject)
        {
            FullFrontShowObject.SetActive(show && HasFullFrontShow);
        }
        if (FullEffectShowObject)
        {
            FullEffectShowObject.SetActive(show && HasFullEffectShow);
        }
    }

    // The badge shows the arranged action that comes next, as InitCard shows the first one.
    private void SetNextAction()
    {
        if (ActionNextObject == null || AllActNum < 1)
        {
            return;
        }
        int nextID = ActData[NowActNum % AllActNum];
        if (nextID >= 0 && nextID < ShowActNumberTex.Length)
        {
            ActionNextObject.SetActive(true);
            ActionNextObject.GetComponent<Renderer>().material.mainTexture = ShowActNumberTex[nextID];
        }
        else
        {
            ActionNextObject.SetActive(false);
        }
    }
}
