/*
 * Unity component declaring a public virtual Main method with an empty body.
 */
using UnityEngine;

public partial class StoryInfo01 : MonoBehaviour
{
    /// <summary>
    /// Virtual, so a subclass can override this no-op.
    /// </summary>
    public virtual void Main()
    {
    }
}
