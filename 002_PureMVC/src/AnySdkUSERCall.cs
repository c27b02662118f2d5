/*
 * Describes one user-plugin call and the action to run on a matching callback code.
 */
using System;

public class AnySdkUSERCall
{
    public string functionName;
    public string actionCode;
    public Action action;
    public object param;
}
