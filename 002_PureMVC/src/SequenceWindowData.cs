/*
 * Names a window by its ID along with the data to open it with.
 */
using UnityEngine;


public class SequenceWindowData
{
    public WindowID windowID;
    public object windowData;
}
