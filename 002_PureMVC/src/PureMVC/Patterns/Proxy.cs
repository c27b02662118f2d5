using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    /// <summary>
    /// A base <c>IProxy</c> implementation.
    /// <para/>
    /// In PureMVC, <c>IProxy</c> implementors assume these responsibilities:
    /// <para/>
    /// <list type="bullet">
    ///     <item>
    ///         <description>Implement a common method which returns the name of the <c>IProxy</c>.</description>
    ///     </item>
    ///     <item>
    ///         <description>Provide methods for manipulating Data.</description>
    ///     </item>
    ///     <item>
    ///         <description>Generate <c>INotification</c>s.</description>
    ///     </item>
    /// </list>
    /// <para/>
    /// Additionally, <c>IProxy</c>s typically:
    /// <list type="bullet">
    ///     <item>
    ///         <description>Provide methods for retrieving data.</description>
    ///     </item>
    ///     <item>
    ///         <description>Manage more than one related piece of data.</description>
    ///     </item>
    ///     <item>
    ///         <description>Store a local reference to domain objects.</description>
    ///     </item>
    /// </list>
    /// <para/>
    /// The <c>IProxy</c> will typically be responisble for getting Web Services, 
    /// or reading/writing to disk, etc.
    /// </summary>
    public class Proxy : Notifier, IProxy
    {
        #region Public Properties

        public static string NAME = "Proxy";

        #endregion
                
        /// <summary>
        /// Called by the <c>Model</c> when the <c>Proxy</c> is registered.
        /// </summary>
        public virtual void OnRegister()
        {
        }

        /// <summary>
        /// Called by the <c>Model</c> when the <c>Proxy</c> is removed.
        /// </summary>
        public virtual void OnRemove()
        {
        }

        #region IProxy Members

        /// <summary>
        /// Get the proxy name.
        /// </summary>
        public virtual string ProxyName
        {
            get { return m_proxyName; }
        }

        /// <summary>
        /// Get or Set the proxy data.
        /// </summary>
        public virtual object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        #endregion

        #region Private Members
   
        /// <summary>
        /// The name of the <c>IProxy</c>.
        /// </summary>
        protected string m_proxyName;

        /// <summary>
        /// The <c>Proxy</c> objcect.
        /// </summary>
        protected object m_data;

        #endregion

        #region 构造方法

        /// <summary>
        /// 构造方法。
        /// </summary>
        public Proxy() : this(NAME, null)
        {
        }

        /// <summary>
        /// 构造方法。
        /// </summary>
        public Proxy(string proxyName) : this(proxyName, null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="proxyName">是注册名，如果传递的是空值，那么将会使用NAME代替。</param>
        /// <param name="data">是代理管理的数据实体，是在Model中管理的。</param>
        public Proxy(string proxyName, object data)
        {
            m_proxyName = (proxyName != null) ? proxyName : NAME;
            if (data != null)
            {
                m_data = data;
            }
        }

        #endregion
    }
}
