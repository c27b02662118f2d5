/// <summary>
/// Task categories numbered one through six, so zero is undefined.
/// </summary>
public enum DCTaskType { DC_GuideLine = 1, DC_MainLine, DC_BranchLine, DC_Daily, DC_Activity, DC_Other }
