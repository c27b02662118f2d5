/// <summary>
/// Gender values for reporting, with unknown as the zero default.
/// </summary>
public enum DCGender { DC_UNKNOWN, DC_MALE, DC_FEMALE }
