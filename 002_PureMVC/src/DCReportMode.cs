/// <summary>
/// Reporting modes starting at one, so zero is not a defined member.
/// </summary>
public enum DCReportMode { DC_DEFAULT = 1, DC_AFTER_LOGIN }
