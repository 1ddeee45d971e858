/*
 * Static SetMap ignores its area, save map, map, formula and sigil arrays and simply returns.
 */
using UnityEngine;

[System.Serializable]
public class StoryInfo10 : MonoBehaviour {

    public static void SetMap(AreaContent[] AreaContentArr, MapContent[] SaveMapContentArr, MapContent[] MapContentArr,
            MapFormula[] FormulaArr, SigilData[] SigilArr) {
    }
}
