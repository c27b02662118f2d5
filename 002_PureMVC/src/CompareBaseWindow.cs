using System.Collections.Generic;

/// <summary>
/// Orders windows by their depth, lowest first, so that windows shown again from a back sequence
/// come up in the order they were stacked.
/// </summary>
public class CompareBaseWindow : IComparer<BaseWindow>
{
    public int Compare(BaseWindow left, BaseWindow right)
    {
        return left.MinDepth.CompareTo(right.MinDepth);
    }
}
