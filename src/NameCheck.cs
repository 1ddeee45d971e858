/*
 * A MonoBehaviour component whose single method, Main, does nothing.
 */
using UnityEngine;

public partial class NameCheck : MonoBehaviour
{
  public virtual void Main()
  {
  }
}
