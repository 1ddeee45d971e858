public partial class StoryInfo04 : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Does nothing when called; being virtual, a subclass can override it.
    /// </summary>
    public virtual void Main() {
    }
}
