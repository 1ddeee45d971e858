/*
 * Keeps the HP and max HP behind a health bar and redraws the bar on a timer. InitData must run
 * first, while the bar is at full size, because it records the current x scale and x position as
 * the full width and the anchor. SetHP, AddHP and FreshHP clamp HP into 0..MaxHP and set ToChange.
 * A 0.2 s loop started in Start redraws only when ToChange is set and then clears it, so several
 * changes between ticks give one redraw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class BattleHpControl : MonoBehaviour
{
    public int MaxHP;
    public int HP;
    /// <summary>
    /// Picks the direction of the x shift in the stretched mode.
    /// </summary>
    public bool ReverseShow;
    public float BaseWidth;
    public float StartX;
    public bool ToChange;
    /// <summary>
    /// True draws the bar by scaling the texture on the second material. False stretches and shifts
    /// the object itself.
    /// </summary>
    public bool SingleObjectType;
    /// <summary>
    /// Multiplies the x shift that keeps the shrinking bar aligned.
    /// </summary>
    public float PositionFactor;

    public BattleHpControl()
    {
        SingleObjectType = true;
        PositionFactor = 1f;
    }

    public void InitData(int maxHP)
    {
        MaxHP = maxHP;
        // MaxHP is kept at 1 or more because DoUpdate divides by it. HP below is still set from
        // the raw argument.
        if (MaxHP < 1)
        {
            MaxHP = 1;
        }

        HP = maxHP;
        BaseWidth = gameObject.transform.localScale.x;
        StartX = gameObject.transform.localPosition.x;
        // Setting up does not force a redraw. One happens only after an HP call.
        ToChange = false;
    }

    public void FreshHP()
    {
        HP = MaxHP;
        ToChange = true;
    }

    /// <summary>
    /// Returns the clamped value. For example, SetHP(150) with MaxHP 100 stores and returns 100.
    /// </summary>
    public int SetHP(int setHP)
    {
        HP = setHP;
        if (HP > MaxHP)
        {
            HP = MaxHP;
        }

        if (HP < 0)
        {
            HP = 0;
        }

        ToChange = true;
        return HP;
    }

    /// <summary>
    /// Negative values deal damage. With HP 30 and MaxHP 100, AddHP(-50) gives -20, which is
    /// clamped to 0 and returned.
    /// </summary>
    public int AddHP(int addHP)
    {
        HP += addHP;
        if (HP > MaxHP)
        {
            HP = MaxHP;
        }

        if (HP < 0)
        {
            HP = 0;
        }

        ToChange = true;
        return HP;
    }

    public void Start()
    {
        StartCoroutine_Auto(TimeUpdate(0.2f));
    }

    public IEnumerator TimeUpdate(float tick)
    {
        while (true)
        {
            yield return new WaitForSeconds(tick);
            DoUpdate();
        }
    }

    public void DoUpdate()
    {
        if (ToChange)
        {
            // Checked again because MaxHP is a public field and may have been changed since
            // InitData.
            if (MaxHP < 1)
            {
                MaxHP = 1;
            }

            // The share of HP left, for example 25 / 100 = 0.25.
            float fraction = 1f * HP / MaxHP;
            float scaleX;
            if (SingleObjectType)
            {
                scaleX = 1;
                if (fraction > 0.001f)
                {
                    // HP 25 of 100 gives a texture x scale of 4. Below 0.001, which includes HP 0,
                    // the scale is fixed at 1000 so that nothing divides by zero.
                    scaleX = 1 / fraction;
                }
                else
                {
                    scaleX = 1000;
                }

                // The renderer needs at least two materials, because index 1 is read.
                gameObject
                    .GetComponent<Renderer>().materials[1]
                    .SetTextureScale("_MainTex", new Vector2(scaleX, 1));
            }
            else
            {
                // The width falls in step with HP. A BaseWidth of 2 at 25 of 100 HP gives 0.5.
                scaleX = BaseWidth * HP / MaxHP;
                float posX;
                Vector3 localScale = gameObject.transform.localScale;
                localScale.x = scaleX;
                gameObject.transform.localScale = localScale;
                if (ReverseShow)
                {
                    // The offset is PositionFactor times (BaseWidth / 2 minus half the new scale),
                    // which is 0.75 for widths 2 and 0.5. Here it moves the centre toward negative
                    // x.
                    posX = StartX
                           - PositionFactor * (BaseWidth / 2 - gameObject.transform.localScale.x / 2);
                    Vector3 localPosition = gameObject.transform.localPosition;
                    localPosition.x = posX;
                    gameObject.transform.localPosition = localPosition;
                }
                else
                {
                    // The same offset, but toward positive x.
                    posX = StartX
                           + PositionFactor * (BaseWidth / 2 - gameObject.transform.localScale.x / 2);
                    Vector3 localPosition = gameObject.transform.localPosition;
                    localPosition.x = posX;
                    gameObject.transform.localPosition = localPosition;
                }

                gameObject
                    .GetComponent<Renderer>().material.SetTextureScale("_MainTex",
                        new Vector2(fraction, 1));
            }

            // Cleared so that later ticks skip the redraw until HP changes again.
            ToChange = false;
        }
    }

    public void Main() { }
}
