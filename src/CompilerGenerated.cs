// The callable types the scripts' compiler generated into the game's own assembly
// (namespace CompilerGenerated): one delegate per callable signature the scripts use,
// and the adaptor that turns an mv into the NGUI click delegate.
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

namespace CompilerGenerated
{
    // Button click handler (ZALLARELButtonUI.InitButton, ZALLARELCardInfo.BindEvent).
    public delegate void mv(GameObject obj);

    // List callbacks with [entry, selection dictionary, shown list] (ZALLARELListUI).
    public delegate void mo(Array arr);

    // List head press: data, unit number, index, head button, pressed object, pressed state.
    public delegate void mt(Array arr, int unitNum, int arrIndex, ZALLARELButtonUI headBtn, GameObject obj, bool ispressed);

    // List head drag: data, unit number, index, head button, dragged object, drag delta.
    public delegate void mu(Array arr, int unitNum, int arrIndex, ZALLARELButtonUI headBtn, GameObject obj, Vector2 delta);

    public delegate void mr();

    // End callback of PackData.GetMapDataArr.
    public delegate void mp(bool value);

    public static class na
    {
        // A null handler gives a null click delegate, so assigning it clears the button's handler.
        public static UIEventListener.VoidDelegate Adapt(mv from)
        {
            if (from == null)
            {
                return null;
            }
            return new UIEventListener.VoidDelegate(from.Invoke);
        }
    }
}

// Defines_Type.cs has `using SProtocol;` but uses no type from it.
namespace SProtocol
{
}
