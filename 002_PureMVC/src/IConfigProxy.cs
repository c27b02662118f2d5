/*
 * Contract for loading configuration data asynchronously, reporting success or failure through a
 * callback.
 */
using System;


public interface IConfigProxy
{
    void LoadData(Action<bool> LoadComplete);
}
