/*
 * Holds the window to hide together with the windows to show again when navigating back.
 */
using System.Collections.Generic;

public class BackWindowSequenceData
{
    public BaseWindow hideTargetWindow;
    public List<SequenceWindowData> backShowTargets;
}
