using System.IO;
using UnityEngine;

public abstract class HResource
{
    public string m_ResourceName;  //资源的配置名字  
    public LoadState m_State;       //当前加载的状态
    public int m_RetryCount;       //重试的次数      

    public virtual void Destory()
    {
    }

    public string m_Path = "";

    //通过资源名字初始化资源
    public HResource(string resourceName)
    {
        m_ResourceName = resourceName;
        this.m_State = LoadState.WAITLOAD;
    }



    //当调用WWW请求资源成功之后回调
    public virtual void LoadResComplete(WWW www)
    {
        m_State = LoadState.LOADED;
        www.Dispose();
    }

    //当调用WWW请求资源失败之后回调
    public virtual void LoadResError()
    {
        m_State = LoadState.LOADERROR;
    }

    //生成最后的url
    protected void GenerateFinalPath(string path)
    {        
        // If "<persistentDataPath>/<platform folder><path><name>" exists, the cache URL of that
        // folder is used; otherwise the packaged URL is used. m_Path holds the folder only, not
        // the file name.
        string originPath = ResourcePath.GetBaseURL(ResourcePath.ReLocatePath(path));
		if(File.Exists(Application.persistentDataPath + "/" + ResourcePath.ReLocatePath(path) + this.m_ResourceName))
		{
			this.m_Path = ResourcePath.GetCacheURL((ResourcePath.ReLocatePath(path)));	
		}
		else
		{
			this.m_Path = originPath;
		}		
    }
}
