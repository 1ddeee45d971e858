/*
 * Static SetMap has an empty body, so calling it leaves every passed map array unchanged.
 */
using UnityEngine;

[System.Serializable]
public class StoryInfo09 : MonoBehaviour {

    public static void SetMap(AreaContent[] AreaContentArr, MapContent[] SaveMapContentArr, MapContent[] MapContentArr,
            MapFormula[] FormulaArr, SigilData[] SigilArr) {
    }
}
