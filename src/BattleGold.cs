/*
 * Animates a gold marker in battle. AddValue is a coroutine: it hides the object for DelayTime,
 * shows it 200 units lower and sets OnAction. From then on, a 0.05 s timer loop started in Start
 * calls CheckAction, which lifts y toward DestPosition, and the object destroys itself four
 * LastTime spans after appearing. Protype marks an instance on which AddValue has not run, and
 * Start resets only such an instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class BattleGold : MonoBehaviour
{
    public int GoldValue;
    public bool OnAction;
    public BattleCore _Battle;
    public float LastTime;
    public float StartTime;
    public float DelayTime;
    public Vector3 OrignScale;
    /// <summary>
    /// Vector from SrcPosition to DestPosition, of which CheckAction uses only y.
    /// </summary>
    public Vector3 Direction;
    public Vector3 SrcPosition;
    public bool Protype;
    /// <summary>
    /// Set to the local origin, so the marker ends its rise at local y 0.
    /// </summary>
    private Vector3 DestPosition;

    public BattleGold()
    {
        LastTime = 0.3f;
        DelayTime = 0.2f;
        Protype = true;
        DestPosition = new Vector3(0, 0, 0);
    }

    public IEnumerator AddValue(int addvalue, BattleCore battle)
    {
        // A call made while the motion is running returns at once, so the motion is not restarted.
        if (OnAction)
        {
            yield break;
        }

        // Cleared before anything else, so that a Start running after this call skips InitProtype
        // and does not null out _Battle.
        Protype = false;
        _Battle = battle;
        // A zero amount or a missing battle destroys the marker without showing it.
        if (addvalue == 0 || _Battle == null)
        {
            UnityEngine.Object.Destroy(gameObject);
            yield break;
        }

        gameObject.SetActive(false);

        yield return new WaitForSeconds(DelayTime);

        gameObject.SetActive(true);

        StartTime = Time.time;
        OrignScale = gameObject.transform.localScale;

        OnAction = true;
        // Drops the marker 200 units below where it stood. For a start at y 50, SrcPosition.y is
        // -150 and Direction.y is 150.
        Vector3 vector = transform.localPosition;
        vector.y = transform.localPosition.y - 200;
        transform.localPosition = vector;
        SrcPosition = transform.localPosition;
        Direction = DestPosition - transform.localPosition;

        // By this time elapsed is about LastTime, so with 0.3 the progress is (0.36 - 0.3) / 0.45,
        // about 0.13, which is under 0.2. The y value snaps to DestPosition and OnAction is
        // cleared even if no tick has done it yet.
        yield return new WaitForSeconds(LastTime);
        CheckAction();
        yield return new WaitForSeconds(3 * LastTime);

        // Unity's overloaded bool test skips Destroy when the object is already gone.
        if (this && gameObject)
        {
            UnityEngine.Object.Destroy(gameObject);
        }

        yield break;
    }

    public void CheckAction()
    {
        var now = Time.time;
        var elapsed = now - StartTime;
        // Progress runs from 0.8 at StartTime down to 0.2. With LastTime 0.3: at 0s progress =
        // 0.36/0.45 = 0.8, and it reaches 0.2 at 0.27s, where y snaps to DestPosition.y.
        var progress = (LastTime * 1.2f - elapsed) / (LastTime * 1.5f);
        if (!(progress >= 0.2f) && this && gameObject)
        {
            progress = 0;
            OnAction = false;
            Vector3 vector = transform.localPosition;
            vector.y = DestPosition.y;
            transform.localPosition = vector;
        }
        else
        {
            Vector3 vector = transform.localPosition;
            // Moves the fraction (1 - progress) of the way. With SrcPosition.y -150 and
            // Direction.y 150, the first tick at progress 0.8 puts y at -120, so the rise starts
            // 20% along.
            vector.y = SrcPosition.y + (1 - progress) * Direction.y;
            transform.localPosition = vector;
        }
    }

    /// <summary>
    /// Puts an unused instance back to an idle state with no amount and no battle.
    /// </summary>
    public void InitProtype()
    {
        OnAction = false;
        GoldValue = 0;
        _Battle = null;
    }

    /// <summary>
    /// Loops until the coroutine is stopped with its object, calling DoUpdate once per tick.
    /// </summary>
    public IEnumerator TimeUpdate(float tick)
    {
        while (true)
        {
            yield return new WaitForSeconds(tick);
            DoUpdate();
        }
    }

    public void Start()
    {
        if (Protype)
        {
            InitProtype();
        }

        StartCoroutine_Auto(TimeUpdate(0.05f));
    }

    public void DoUpdate()
    {
        if (OnAction)
        {
            CheckAction();
        }
    }

    public void Main() { }
}
