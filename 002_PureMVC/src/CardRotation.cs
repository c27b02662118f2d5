/*
 * Spins this object around its local Y axis each time it is enabled, showing the card face while
 * it is turned away from its start and the back otherwise.
 */
using UnityEngine;

using DG.Tweening;

public class CardRotation : MonoBehaviour
{
    public Transform card;
    public AnimationCurve curve;
    public Transform back;
    public float duration = 3.0f;
    /// <summary>
    /// Ten full turns by default, added to the current local rotation rather than set absolutely.
    /// </summary>
    public float endValue = 360 * 10;

    void OnEnable()
    {
        // Declared before the tween is built so the update callback can read the elapsed time of
        // its own tween.
        Tweener tw = null;
        // The face is forced on for the last half second, so the spin ends face up; with a
        // duration under 0.5 this is negative and the face shows from the first update.
        float elaspedtime = duration - 0.5f;

        tw = transform.DORotate(new Vector3(0, endValue, 0), duration, RotateMode.LocalAxisAdd)
                      .OnUpdate(() =>
                      {
                          if (transform.localEulerAngles.y >= 90 && transform.localEulerAngles.y <= 270
                          || tw.Elapsed() >= elaspedtime
                          )
                          {
                              card.gameObject.SetActive(true);
                              back.gameObject.SetActive(false);
                          }
                          else
                          {
                              card.gameObject.SetActive(false);
                              back.gameObject.SetActive(true);
                          }
                      });
    }
}
