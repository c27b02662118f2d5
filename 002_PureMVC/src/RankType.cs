/// <summary>
/// Leaderboard kinds: None at zero, then four ranking modes from one.
/// </summary>
public enum RankType
{
    None = 0,
    Rank_Normal,
    Rank_Group,
    Rank_Stage,
    Rank_Pk,
}
