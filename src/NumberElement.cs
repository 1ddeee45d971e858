/*
 * Shows one glyph of a strip texture by taking a horizontal offset and width from per-type tables.
 * AddNumber calls InitUV, then calls SetNumber with a digit 0 to 9, or 10 for its final slot.
 */
using UnityEngine;

[System.Serializable]
public class NumberElement : MonoBehaviour
{

    public float[] HealUVX;
    public float[] HealOffX;
    public float[] DamageUVX;
    public float[] DamageOffX;
    public string TypeName;

    public virtual void InitUV()
    {
        HealUVX = new float[11] { 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f } ;
        HealOffX = new float[11] { 0.0711f, 0.169f, 0.2642f, 0.361f, 0.4582f, 0.5523f, 0.65f, 0.745f, 0.842f, 0.938f, -0.015f };

        DamageUVX = new float[11] { 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f, 0.08f };
        DamageOffX = new float[11] { 0.0711f, 0.169f, 0.2642f, 0.361f, 0.4582f, 0.5523f, 0.65f, 0.745f, 0.842f, 0.938f, -0.015f };
    }
    /// <summary>
    /// A TypeName of Heal or Damage picks a table, and num outside 0..10 then throws. Any other
    /// TypeName keeps offset 0 and scale 1, which is the whole texture. Renderer.material gives
    /// this renderer its own material copy, so sibling elements can show different glyphs.
    /// </summary>
    public virtual void SetNumber(int num)
    {
        float offX = 0;
        float UVX = 1.0f;
        if (this.TypeName == "Heal")
        {
            offX = HealOffX[num];
            UVX = HealUVX[num];
        }
        else if (this.TypeName == "Damage")
        {
            offX = DamageOffX[num];
            UVX = DamageUVX[num];
        }
        gameObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(offX, 0));
        gameObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(UVX, 1));
    }
    public virtual void Start()
    {

    }
    public virtual void Main()
    {

    }

}
