/*
 * Spawns floating combat text as children of this object and animates this object's scale.
 * AddNumber, run as a coroutine, waits, then either starts AddMissText and stops, or optionally
 * starts AddCritText and lays out one NumberElement per digit plus a closing glyph. Each spawned
 * child has its x and y scale multiplied by the battle base object's scale. AddNumber also sets
 * OnAction and StartTime, which Update passes to ShowAction each frame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class EffectNumber : MonoBehaviour
{

    public GameObject HealNumElement;
    public GameObject DamageNumElement;
    public GameObject MissElement;
    public GameObject CritElement;
    public bool OnAction = false;
    public float LastTime = 0.5f;
    public float StartTime = 0;
    public float CritDelayTime = 0.5f;
    public Vector3 CritLocalPos = new Vector3(0,35,0);
    public float MissDelayTime = 0;
    public Vector3 MissLocalPos = new Vector3(0,0,0);
    public Vector3 NumberLocalPos = new Vector3(0, 0, 0);

    /// <summary>
    /// Waits CritDelayTime, counted from when AddNumber starts it, then adds the crit prefab as a
    /// child at CritLocalPos.
    /// </summary>
    public IEnumerator AddCritText(BattleCore BattleClass)
    {
        yield return new WaitForSeconds(CritDelayTime); 

        //生成暴击字样
        GameObject critObj = (GameObject)Instantiate(CritElement, new Vector3(0, 0, 0), CritElement.transform.rotation);
        critObj.transform.localScale = new Vector3(
            critObj.transform.localScale.x * BattleClass.GameBaseClass.gameObject.transform.localScale.x,
            critObj.transform.localScale.y * BattleClass.GameBaseClass.gameObject.transform.localScale.y,
            critObj.transform.localScale.z );
        // The local position is assigned after parenting, so the offset is measured in this
        // object's space; AddMissText and AddNumber keep the same order.
        critObj.transform.parent = gameObject.transform;
        critObj.transform.localPosition = CritLocalPos;

        critObj.tag = "EffectObj";       

    }
    /// <summary>
    /// Waits MissDelayTime, then adds the miss prefab at MissLocalPos; no digits are shown for a
    /// miss.
    /// </summary>
    public IEnumerator AddMissText(BattleCore BattleClass)
    {
        yield return new WaitForSeconds(MissDelayTime); 

        //生成miss字样
        GameObject missObj = (GameObject)Instantiate(MissElement, new Vector3(0, 0, 0), MissElement.transform.rotation);
        missObj.transform.localScale = new Vector3(
    missObj.transform.localScale.x * BattleClass.GameBaseClass.gameObject.transform.localScale.x,
    missObj.transform.localScale.y * BattleClass.GameBaseClass.gameObject.transform.localScale.y,
    missObj.transform.localScale.z);
        missObj.transform.parent = gameObject.transform;
        missObj.transform.localPosition = MissLocalPos;

        missObj.tag = "EffectObj";  
    }

    /// <summary>
    /// miss picks the case: 1 shows only the miss text, -1 shows crit text and the number, and any
    /// other value shows only the number. A number above 0 uses the heal prefab; 0 or below uses
    /// the damage prefab with the sign dropped.
    /// </summary>
    public IEnumerator AddNumber(int number, int miss, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        // The object can be destroyed during the wait; Unity's overloaded bool test catches that
        // and ends the coroutine.
        if (!this || !gameObject)
            yield break;

        // GameObject.Find returns null if no object is named battle, and the chained GetComponent
        // would then throw.
        BattleCore BattleClass = GameObject.Find("battle").GetComponent(typeof(BattleCore)) as BattleCore;

        OnAction = true;
        StartTime = Time.time;
        if (miss == 1)
        {
            StartCoroutine(AddMissText(BattleClass));
            yield break;
        }
        else if (miss == -1)
            StartCoroutine(AddCritText(BattleClass));

        GameObject baseElement = null;
        int absNum = number;
        if (number > 0)
            baseElement = HealNumElement;
        else
        {
            baseElement = DamageNumElement;
            absNum = -number;
        }

        // One slot per digit plus one trailing sign glyph, e.g. 345 gives floor(log10 345)=2, so 4
        // slots. 0 counts as one digit, so it gets 2 slots.
        int eleCount = (int)(2 + Mathf.Floor(Mathf.Log10(1.0f * Mathf.Max(1, absNum))));
        float eleWidth = baseElement.transform.localScale.x * BattleClass.GameBaseClass.gameObject.transform.localScale.x;
        // For 4 slots with eleWidth 1: allWidth = 4 - 0.3 = 3.7, startX = 0.4625 and deltaX = 0.5,
        // so the slots sit at x -0.4625, 0.0375, 0.5375 and 1.0375, before NumberLocalPos is
        // added.
        float allWidth = eleCount * eleWidth + (eleCount - 1) * (-0.1f) * eleWidth;
        float startX = allWidth / 8;
        float deltaX = eleWidth*0.5f;

        for (int i = 0; i < eleCount; i++)
        {
            float posX = -startX+ i* deltaX;
            
            GameObject eleObj = (GameObject)Instantiate(baseElement, new Vector3(0, 0, 0), baseElement.transform.rotation);
            eleObj.transform.localScale = new Vector3(
                eleObj.transform.localScale.x * BattleClass.GameBaseClass.gameObject.transform.localScale.x,
                eleObj.transform.localScale.y * BattleClass.GameBaseClass.gameObject.transform.localScale.y,
                eleObj.transform.localScale.z);
            NumberElement eleScript = eleObj.GetComponent(typeof(NumberElement)) as NumberElement;
            eleObj.transform.parent = gameObject.transform;
            eleObj.transform.localPosition = new Vector3(
                posX + NumberLocalPos.x,
                NumberLocalPos.y,
                NumberLocalPos.z
                );
            eleObj.tag = "EffectObj";

            // Slot i takes the i-th digit counted from the ones place, which is removed from
            // absNum each pass, and the final slot takes index 10. For 345 the slots get 5, 4, 3,
            // 10.
            int setNum = 0;
            if (i == eleCount - 1)
                setNum = 10;
            else
            {
                setNum = absNum % 10;
                absNum = (absNum - setNum) / 10;
            }
            eleScript.InitUV();
            eleScript.SetNumber(setNum);


        }
    }
    /// <summary>
    /// Plays a 0.3 s pop on x and y scale, timed from StartTime. Scale grows linearly to 2.5 over
    /// 0.1 s, holds until 0.2 s, then shrinks from 2 to 1; for example, 1.25 at 0.05 s and 1.5 at
    /// 0.25 s. After that it writes 1 every frame, because OnAction is not cleared.
    /// </summary>
    public virtual void ShowAction()
    {
        if (!this || !gameObject)
            return;
        if (!OnAction)
            return;

        float deltaTime = Time.time - StartTime;

        // The hold band writes nothing, so the scale stays where the last frame under 0.1 s left
        // it, at most 2.5.
        if (deltaTime < 0.1f)
        {
            gameObject.transform.localScale = new Vector3(2.5f*deltaTime/0.1f,gameObject.transform.localScale.y,gameObject.transform.localScale.z);
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x, 2.5f * deltaTime / 0.1f, gameObject.transform.localScale.z);
        }
        else if (deltaTime < 0.2f)
        {

        }
        else if (deltaTime < 0.3f)
        {
            //light max
            float maxLight = 2;
            float minLightTime = 0.1f;
            float curTime = 0.3f - deltaTime;
            float scale = 1 + (maxLight - 1) * curTime / minLightTime;
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x,scale,gameObject.transform.localScale.z);
            scale = 1 + (maxLight - 1) * curTime / minLightTime;
            gameObject.transform.localScale = new Vector3(scale,gameObject.transform.localScale.y,gameObject.transform.localScale.z);

        }
        else
        {
            //到最终缩放状态
            gameObject.transform.localScale = new Vector3(1,gameObject.transform.localScale.y,gameObject.transform.localScale.z);
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x, 1, gameObject.transform.localScale.z);
        }

    }
    public virtual void Start()
    {

    }
    public virtual void Update()
    {
        ShowAction();
    }
    public virtual void Main()
    {

    }

}
