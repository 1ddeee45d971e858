// Stand-in for the UnityScript runtime's loop helpers (UnityScript.Lang.UnityRuntimeServices), written for
// this project from the game's calls. The decompiled `for (x in collection)` loops take their enumerator from
// GetEnumerator and call Update with the loop variable after each change, so that an assignment to the loop
// variable reaches the UnityScript Array being walked.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj == null) throw new NullReferenceException("for-in over null");
			IEnumerator enumerator = obj as IEnumerator;
			if (enumerator != null) return enumerator;
			IEnumerable enumerable = obj as IEnumerable;
			if (enumerable == null) throw new ArgumentException("for-in over a " + obj.GetType() + ", which is not enumerable");
			return enumerable.GetEnumerator();
		}

		// Writes the loop variable back into the element being visited when walking a UnityScript Array;
		// other collections (dictionaries, transforms, value lists) are left as they are.
		public static void Update(IEnumerator e, object newValue)
		{
			Array.Enumerator arrayEnumerator = e as Array.Enumerator;
			if (arrayEnumerator != null) arrayEnumerator.WriteBack(newValue);
		}
	}
}
