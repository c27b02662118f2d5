/// <summary>
/// 请求的资源
/// </summary>
public class RequestResource
{
    public int m_Priority;      //优先级
    public string m_ResName;    //资源名称
}
