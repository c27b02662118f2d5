/*
 * One waiting request: a resource name with success and error callbacks.
 */
using UnityEngine;
using System;

public class ResourceRequest
{
    public string           m_ResName;
    public Action<HResource>     OnLoaded;
    public Action<HResource>     OnLoadError;
}
