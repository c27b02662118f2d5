/// <summary>
/// Plain level records: per-level pass results, friend pass entries, and task progress linked to
/// its TaskData config.
/// </summary>
public class LevelPassInfo
{
    public int configId;
    public int star;
    public int rewType;
    public int rewnum;
    public short isGetgd;
    private bool GetRew {
        get
        {
            return rewType > 0;
        }
    }

    public bool GetIsGd
    {
        get
        {
            // True only when rewType is above zero and isGetgd is below 1, e.g. rewType 2 with
            // isGetgd 0.
            return isGetgd < 1 && GetRew;
        }
    }
}


public class FriendPassInfo
{
    public int passId;
    public int starts;
    public string name;
    public string icon;
}

public class LevelTaskInfo
{
    public int taskId;
    public int taskStar;
    public int curNum;
    public int missionNum;
    public TaskData config;
}
