/*
 * Mail record whose reward dictionary is created empty by the constructor and returned as the same
 * instance by GetRdic.
 */
using System.Collections.Generic;

public class MailData
{
    public long Id;
    public string sendName;
    public string sendIcon;
    public string note;
    public short isGet;
    public short emailType;
    private Dictionary<int, int[]> dic;

    public MailData()
    {
        dic = new Dictionary<int, int[]>();
    }

    public bool GetIsget
    {
        get
        {
            // Only exactly 1 counts as collected.
            return isGet == 1;
        }
    }

    public Dictionary<int, int[]> GetRdic
    {
        get
        {
            return dic;
        }
    }
}
