/*
 * Static SetMap takes area, map, formula and sigil arrays but reads and changes none of them.
 */
using UnityEngine;

[System.Serializable]
public class StoryInfo07 : MonoBehaviour {
    public static void SetMap(AreaContent[] AreaContentArr, MapContent[] SaveMapContentArr, MapContent[] MapContentArr,
            MapFormula[] FormulaArr, SigilData[] SigilArr) {
    }
}
