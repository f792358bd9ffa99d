/*
 * Relays Unity's renderer visibility callbacks as Visible and Invisible events, raising each only
 * when it has a subscriber.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class EnemyVisibilityChecker : MonoBehaviour
{

  public event Action Visible;
  public event Action Invisible;

  private void OnBecameVisible()
  {
    if (Visible != null)
    {
      Visible();
    }
  }

  private void OnBecameInvisible()
  {
    if (Invisible != null)
    {
      Invisible();
    }
  }

}
