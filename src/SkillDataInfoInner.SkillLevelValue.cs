/*
 * Nested serializable class holding one integer array inside SkillDataInfoInner.
 */
using UnityEngine;

public partial class SkillDataInfoInner
{
	/// <summary>
	/// Serializable lets Unity store this class's public array field.
	/// </summary>
	[System.Serializable]
    public class SkillLevelValue
	{
		public int[] ExpArr;
    }
};
