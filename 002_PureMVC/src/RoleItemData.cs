/// <summary>
/// Serializable owned-item record; GetIsdress treats any positive isDress as worn, and zero or
/// below as not worn.
/// </summary>
[System.Serializable]
public class RoleItemData
{
    public long id;
    public int configId;                 //道具配置ID
    public int count;                //道具个数
    public short isDress;
    public short itemtype;
    public bool GetIsdress
    {
        get
        {
            return isDress > 0;
        }
    }
}
