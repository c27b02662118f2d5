using System;
using System.Collections.Generic;
using UnityEngine;

public static class ActionManager
{
    static List<Action> actionList = new List<Action>();

    public static void Add(Action action)
    {
        lock (actionList)
        {
            actionList.Add(action);
        }
    }

    static List<Action> actionRemove = new List<Action>();

    public static void Update()
    {
        Action[] actions = null;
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
