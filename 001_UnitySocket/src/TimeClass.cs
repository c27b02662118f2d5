/*
 * TimerInfo counts down from a set number of seconds. TimerInfoServer extrapolates server time
 * from the client clock since the last UnixTime assignment.
 */
using System;
using UnityEngine;

/// <summary>
/// 这里面的所有类，实例化需要在有Tick的时候用
/// </summary>
public class TimerInfo
{ 
    private DateTime timeStartCD;
    private int iCD;//CD的秒数

    public int CD
    {
        get 
        {
            // Rounds up and clamps at 0: CD set to 10 and read 3.2 s later gives ceil(6.8) = 7.
            int ret = (int)Math.Ceiling(iCD - (DateTime.Now - timeStartCD).TotalSeconds);
            if (ret < 0)
            { 
                ret = 0;
            }
            return ret;
        }

        set 
        { 
            iCD = value;
            timeStartCD = System.DateTime.Now;
        }
    }

    public TimerInfo()
    {
        timeStartCD = System.DateTime.Now;
    }
}

public class TimerInfoServer
{
    //这个用来算偏差的
    private long tick;
    //这个是服务器开机时候的绝对时间
    private DateTime dateServer;
    //服务器设置时的Unix时间
    private int unixServer;

    public DateTime Now
    {
        get
        {
            long clientTick = DateTime.Now.Ticks;
            long clientTickOff = clientTick - tick;
            return dateServer.AddTicks(clientTickOff);
        }
    }
    public int UnixTime
    {
        get
        {
            // Elapsed client time is truncated to whole seconds: set to 1000 and read 2.5 s later,
            // it gives 1002.
            return unixServer + (int)((DateTime.Now.Ticks - tick) / TimeSpan.TicksPerSecond);
        }
        set
        {
            //需要把几个域的当前时间设置为准确时间
            unixServer = value;
            dateServer = TimeInfoManager.Instance().UnixTimeToLocal(value);
            // All three fields are set together, so Now and UnixTime share one reference point.
            tick = DateTime.Now.Ticks;
        }
    }

    public TimerInfoServer()
    {
        tick = 0;
    }
}
