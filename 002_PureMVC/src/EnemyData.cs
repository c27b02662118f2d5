/*
 * Plain enemy config row that EnemyProxy parses from the Enemy text config.
 */
#region


#endregion

public class EnemyData
{
    public int id;
    public string enemyName;
    public int type;
    public string icon;
    public string model;
    public int movespeed;
}
