/*
 * Holds callbacks that can be added from any thread and runs them in Update. A callback that
 * returns true, or a null entry, is dropped afterwards, while one that returns false stays for the
 * next Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ActionManager
{
    static List<Func<bool>> actionList = new List<Func<bool>>();

    public static void Add(Func<bool> action)
    {
        lock (actionList)
        {
            actionList.Add(action);
        }
    }

    static List<Func<bool>> actionRemove = new List<Func<bool>>();

    public static void Update()
    {
        Func<bool>[] actions = null;
        // Runs a snapshot so no lock is held while actions run. Anything added during the run
        // waits until the next Update.
        lock (actionList)
        {
            // 将actionList中的Action放到数组中
            actions = actionList.ToArray();
        }

        actionRemove.Clear();
        for (int i = 0; i < actions.Length; i++)
        {
            if (actions[i] == null || actions[i]())
            {
                actionRemove.Add(actions[i]);
            }
        }

        lock (actionList)
        {
            for (int i = 0; i < actionRemove.Count; i++)
            {
                actionList.Remove(actionRemove[i]);
            }
        }
    }
}
