/// <summary>
/// Plain friend records; FriendData reads isgive as a flag, while ReFriendData and SendAppData
/// carry fewer fields.
/// </summary>
public class FriendData
{
    public long Id;
    public string name;
    public string icon;
    public short starts;
    public int points;
    public short power;
    public short isgive;
    public short rindex;
    public short lv;
    public bool GetIsgive
    {
        get
        {
            // Any positive isgive counts as true; zero or a negative value is false.
            return isgive > 0;
        }
    }
}

public class ReFriendData
{
    public long Id;
    public string name;
    public string icon;
    public short starts;
    public short lv;
    public int points;
}

public class SendAppData
{
    public long Id;
    public string name;
    public string icon;
    public string note;
}
