/*
 * Two orientation values; Portrait is 0 and so the default.
 */
using UnityEngine;

public enum UniWebViewOrientation
{
    Portrait,
    LandScape,
}
