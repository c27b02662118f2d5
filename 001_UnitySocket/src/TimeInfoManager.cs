/*
 * Tracks game time in two ways: a server clock, which is set by OnServerTime and read through Now,
 * and frame-time timers that are driven by callbacks handed to ActionManager. Each timer keeps an
 * entry in listTimer. Its callback checks that entry before it fires, so StopTimer and
 * StopAllTimer cancel a timer by removing the entry. The remaining methods convert Unix seconds to
 * local DateTime values, using a fixed eight-hour epoch offset, and format durations as Chinese
 * day, hour, minute and second strings.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;


public class TimeInfoManager : Singleton<TimeInfoManager>, System.IDisposable
{
    /// <summary>
    /// Last timer id handed out; ids start at 5001 because AddTimer pre-increments.
    /// </summary>
    private long ID;
    private TimerInfoServer dateServer;
    private List<TimerInfo> listTimer;
    public TimeInfoManager()
    {
        ID = 5000;
        listTimer = new List<TimerInfo>();
    }
    public void OnServerTime( int unixTime )
    {
        // The first positive value creates the server clock. After that, any value, including
        // zero, overwrites it.
        if (unixTime > 0 && dateServer == null)
        {
            dateServer = new TimerInfoServer();
            dateServer.UnixTime = unixTime;
        }
        if (dateServer != null)
        {
            dateServer.UnixTime = unixTime;
        }
    }
    public DateTime Now
    {
        get {
            // Until a positive server time has arrived, Now falls back to the machine clock.
            if (dateServer != null)
            {
                return dateServer.Now;
            }
            return DateTime.Now;
        }
    }
    public void Dispose()
    {
    }
    public void StopTimer( long id )
    {
        // Only removes the bookkeeping entry; the callback sees it missing the next time its
        // interval elapses and returns true.
        listTimer.RemoveAll((item) =>
        {
            return item.id == id;
        });
    }
    public void StopAllTimer()
    {
        listTimer.Clear();
    }
    public long AddTimer(float tick, TimeInfoManager.Action action)
    {
        return this.AddTimer(tick, action, 1);
    }

    public float TimeNow { get { return Time.time; } }

    public long AddTimer( float tick, TimeInfoManager.Action action, int count )
    {
        // Pre-increment, so the first timer gets 5001.
        long id = ++ID;
        TimerInfo timer = new TimerInfo();
        timer.id = id;
        timer.count = count;
        timer.fStart = TimeNow;
        listTimer.Add(timer); 
        // The callback returns true once the timer is finished or cancelled, and false while still
        // waiting.
        ActionManager.Add(() =>
        {
            // The comparison is strict, so with tick 2 and start 10.0 the timer fires at the first
            // frame after 12.0.
            if (TimeNow - timer.fStart > tick)
            {
                if (listTimer.Exists((item) =>
                {
                    return item.id == id;
                }))
                {
                    // A count of 0 or less never lands on exactly zero here, so such a timer
                    // repeats until it is stopped.
                    timer.count--;
                    action();
                    if (timer.count == 0)
                    {
                        listTimer.Remove(timer);
                        return true;
                    }else
                    {
                        // The next interval is measured from this firing, not from the original
                        // start.
                        timer.fStart = TimeNow;
                    }
                }else
                { //被Remove
                    return true;
                } 
            } 
            return false;
        });

        return id;
    }

    /// <summary>
    /// Shows the two largest nonzero units: 90061 gives "1天1小时", 3725 gives "1小时2分钟", and 45 gives
    /// "45秒".
    /// </summary>
    public string TimeString(int iTick)
    {
        string strShow = "";
        TimeSpan ts = TimeSpan.FromSeconds(iTick);
        if (ts.Days > 0)
        {
            strShow = String.Format("{0}天{1}小时", ts.Days, ts.Hours);
        }
        else
        {
            if (ts.Hours > 0)
            {
                strShow = String.Format("{0}小时{1}分钟", ts.Hours, ts.Minutes);
            }
            else
            {
                if (ts.Minutes > 0)
                {
                    strShow = String.Format("{0}分钟", ts.Minutes);
                }
                else
                {
                    strShow = String.Format("{0}秒", ts.Seconds);
                }
            }
        }
        return strShow;
    }
    public string TimeCountDownString(int sec)
    {
        // TimeSpan.ToString gives hh:mm:ss, with a day prefix once a day is reached: 3661 gives
        // "01:01:01".
        TimeSpan t = TimeSpan.FromSeconds(sec);
        return t.ToString();
    }
    public string TimeDuringString(int iTick, int iType)
    {
        string result = "";
        TimeSpan ts = TimeSpan.FromSeconds(iTick);

        // Type 1 gives a "…ago" phrase, type 2 gives the same layout as TimeString, and any other
        // type returns an empty string.
        switch (iType)
        {
            case 1:
                {
                    if (ts.Days > 0)
                    {
                        result = string.Format("{0}天前", ts.Days);
                    }
                    else
                    {
                        if (ts.Hours > 0)
                        {
                            result = string.Format("{0}小时前", ts.Hours);
                        }
                        else
                        {
                            if (ts.Minutes > 0)
                            {
                                result = string.Format("{0}分钟前", ts.Minutes);
                            }
                            else
                            {
                                // Anything under a minute is rounded up to "1分钟前".
                                result = string.Format("1分钟前");
                            }
                        }
                    }
                    break;
                }
            case 2:
                {
                    if (ts.Days > 0)
                    {
                        result = String.Format("{0}天{1}小时", ts.Days, ts.Hours);
                    }
                    else
                    {
                        if (ts.Hours > 0)
                        {
                            result = String.Format("{0}小时{1}分钟", ts.Hours, ts.Minutes);
                        }
                        else
                        {
                            if (ts.Minutes > 0)
                            {
                                result = String.Format("{0}分钟", ts.Minutes);
                            }
                            else
                            {
                                result = String.Format("{0}秒", ts.Seconds);
                            }
                        }
                    }
                    break;
                }
        }

        return result;
    }

    //时间转换
    public string UnixTimeDuringString(int iTick, int iType)
    {
        DateTime tk = UnixTimeToLocal(iTick);
        if (dateServer != null)
        {
            TimeSpan timeSpan = dateServer.Now - tk;
            int time = (int)timeSpan.TotalSeconds;
            // Type 2 negates the difference so a future instant gives a positive remaining time: a
            // target 300 seconds ahead gives "5分钟".
            switch (iType)
            {
                case 1:
                    {
                        break;
                    }
                case 2:
                    {
                        time = -time;
                        break;
                    }
            }
            return TimeDuringString(time, iType);
        }
        else
        {
            TimeSpan timeSpan = DateTime.Now - tk;
            int time = (int)timeSpan.TotalSeconds;
            switch (iType)
            {
                case 1:
                    {
                        break;
                    }
                case 2:
                    {
                        time = -time;
                        break;
                    }
            }
            return TimeDuringString(time, iType);
        }
    }

    public string UnixTimeDuringString(int iTick)
    {
        DateTime tk = UnixTimeToLocal(iTick);
        if (dateServer != null)
        {
            return TimeDuringString((int)(dateServer.Now - tk).TotalSeconds, 1);
        }
        return TimeDuringString((int)(DateTime.Now - tk).TotalSeconds, 1);
    }

    public int UnixTimeDuring(int iTick)
    {
        DateTime tk = UnixTimeToLocal(iTick);
        if (dateServer != null)
        {
            // Positive while the target is in the future, negative once it has passed.
            return (int)(tk - dateServer.Now).TotalSeconds;
        }
        return (int)(tk - DateTime.Now).TotalSeconds;
    }
    public DateTime UnixTimeToLocal(int iTick)
    {
        // The epoch is built with a fixed eight-hour offset rather than the machine's time zone,
        // so results do not depend on local settings.
        DateTime tk = new DateTime(1970, 1, 1, 8, 0, 0);
        tk = tk.AddSeconds(iTick);
        return tk;
    }
    public string OnlyDayTimeToLocal(int iTick)
    {
        DateTime tk = new DateTime(1970, 1, 1, 8, 0, 0);
        tk = tk.AddSeconds(iTick);
        return tk.ToString("HH:mm");
    }
    public int LocalToUnixTime(int iTick)
    {
        // Treats iTick as seconds since 0001-01-01 and returns the seconds from the offset epoch
        // to that instant.
        DateTime dtm1 = new DateTime(1, 1, 1, 0, 0, 0);
        dtm1 = dtm1.AddSeconds(iTick);
        DateTime tk = new DateTime(1970, 1, 1, 8, 0, 0);
        TimeSpan ts = dtm1 - tk;
        return (int)ts.TotalSeconds;
    }

    public double GetNowSeconds()
    {
        // Seconds since 0001-01-01 by the local machine clock; this ignores the server time.
        TimeSpan n = new TimeSpan(DateTime.Now.Ticks);
        return n.TotalSeconds;
    }


    /// <summary>
    /// Per-timer state shared between AddTimer's callback and the stop methods: fStart is reset
    /// after each firing and count is the number of firings left.
    /// </summary>
    public class TimerInfo
    {
        public long id;
        public float fStart;
        public int count;
    }
    public delegate void Action();
}
