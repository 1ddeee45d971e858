/*
 * Static SetMap accepts the five map arrays, including nulls, and returns without touching any
 * element.
 */
using UnityEngine;

[System.Serializable]
public class StoryInfo08 : MonoBehaviour {

    public static void SetMap(AreaContent[] AreaContentArr, MapContent[] SaveMapContentArr, MapContent[] MapContentArr,
            MapFormula[] FormulaArr, SigilData[] SigilArr) {
    }
}
