/// <summary>
/// Card categories; Role, unlike Mount, Pet and Skill, has no icon attributes.
/// </summary>
public enum CardType
{
    None = 0,
    Role,
    [EnumDescription("icon_ride")]
    [EnumExDescription("mounticon")]
    Mount,
    [EnumDescription("icon_pet")]
    [EnumExDescription("peticon")]
    Pet,
    [EnumDescription("icon_skill")]
    [EnumExDescription("skillicon")]
    Skill,
    // album rows: mounts on the top row, skills in the middle
    Soldier = Mount,
    Building = Skill,
  
}
