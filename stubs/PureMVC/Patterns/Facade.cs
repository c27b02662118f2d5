// Stand-in for the PureMVC framework's Facade (its Facade, Model, View and Controller are not in the
// files). One object keeps the three maps: notification name -> command type, proxy name -> proxy,
// mediator name -> mediator, and the observers of each notification name in the order they came.
// The constructor makes the new object the Instance (ApplicationFacade is built through it), then
// runs InitializeModel, InitializeController and InitializeView for subclasses to fill.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Facade : IFacade
    {
        protected static IFacade m_instance;

        private Dictionary<string, Type> m_commandMap = new Dictionary<string, Type>();
        private Dictionary<string, IProxy> m_proxyMap = new Dictionary<string, IProxy>();
        private Dictionary<string, IMediator> m_mediatorMap = new Dictionary<string, IMediator>();
        // Each observer: who listens (this facade for a command, else the mediator) and what to call.
        private Dictionary<string, List<KeyValuePair<object, Action<INotification>>>> m_observerMap =
            new Dictionary<string, List<KeyValuePair<object, Action<INotification>>>>();

        protected Facade()
        {
            m_instance = this;
            InitializeFacade();
        }

        public static IFacade Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new Facade();
                }
                return m_instance;
            }
        }

        protected virtual void InitializeFacade()
        {
            InitializeModel();
            InitializeController();
            InitializeView();
        }

        /// <summary>
        /// Empty in this stub, whereas PureMVC's version fetches its Model singleton. All three
        /// maps exist before the constructor runs, so an override here need not call the base
        /// method.
        /// </summary>
        protected virtual void InitializeModel()
        {
        }

        protected virtual void InitializeController()
        {
        }

        protected virtual void InitializeView()
        {
        }

        public virtual void RegisterCommand(string notificationName, Type commandType)
        {
            if (!m_commandMap.ContainsKey(notificationName))
            {
                AddObserver(notificationName, this, ExecuteCommand);
            }
            m_commandMap[notificationName] = commandType;
        }

        public virtual void RemoveCommand(string notificationName)
        {
            if (m_commandMap.Remove(notificationName))
            {
                RemoveObserver(notificationName, this);
            }
        }

        public virtual bool HasCommand(string notificationName)
        {
            return m_commandMap.ContainsKey(notificationName);
        }

        // A new command object for every notification, so a command keeps nothing between two.
        private void ExecuteCommand(INotification notification)
        {
            Type commandType;
            if (!m_commandMap.TryGetValue(notification.Name, out commandType))
            {
                return;
            }
            ICommand command = Activator.CreateInstance(commandType) as ICommand;
            if (command != null)
            {
                command.Execute(notification);
            }
        }

        public virtual void RegisterProxy(IProxy proxy)
        {
            m_proxyMap[proxy.ProxyName] = proxy;
            proxy.OnRegister();
        }

        public virtual IProxy RetrieveProxy(string proxyName)
        {
            IProxy proxy;
            m_proxyMap.TryGetValue(proxyName, out proxy);
            return proxy;
        }

        public virtual IProxy RemoveProxy(string proxyName)
        {
            IProxy proxy;
            if (m_proxyMap.TryGetValue(proxyName, out proxy))
            {
                m_proxyMap.Remove(proxyName);
                proxy.OnRemove();
            }
            return proxy;
        }

        // A second mediator under a name already registered is ignored.
        public virtual void RegisterMediator(IMediator mediator)
        {
            if (m_mediatorMap.ContainsKey(mediator.MediatorName))
            {
                return;
            }
            m_mediatorMap[mediator.MediatorName] = mediator;
            IList<string> interests = mediator.ListNotificationInterests();
            for (int i = 0; i < interests.Count; i++)
            {
                AddObserver(interests[i], mediator, mediator.HandleNotification);
            }
            mediator.OnRegister();
        }

        public virtual IMediator RetrieveMediator(string mediatorName)
        {
            IMediator mediator;
            m_mediatorMap.TryGetValue(mediatorName, out mediator);
            return mediator;
        }

        public virtual IMediator RemoveMediator(string mediatorName)
        {
            IMediator mediator;
            if (!m_mediatorMap.TryGetValue(mediatorName, out mediator))
            {
                return null;
            }
            IList<string> interests = mediator.ListNotificationInterests();
            for (int i = 0; i < interests.Count; i++)
            {
                RemoveObserver(interests[i], mediator);
            }
            m_mediatorMap.Remove(mediatorName);
            mediator.OnRemove();
            return mediator;
        }

        public virtual void SendNotification(string notificationName)
        {
            NotifyObservers(new Notification(notificationName));
        }

        public virtual void SendNotification(string notificationName, object body)
        {
            NotifyObservers(new Notification(notificationName, body));
        }

        public virtual void SendNotification(string notificationName, object body, string type)
        {
            NotifyObservers(new Notification(notificationName, body, type));
        }

        // Observers are called in the order they were added, from a copy: a handler may register,
        // remove or send (and so nest) while this runs.
        private void NotifyObservers(INotification notification)
        {
            List<KeyValuePair<object, Action<INotification>>> observers;
            if (!m_observerMap.TryGetValue(notification.Name, out observers))
            {
                return;
            }
            KeyValuePair<object, Action<INotification>>[] copy = observers.ToArray();
            for (int i = 0; i < copy.Length; i++)
            {
                copy[i].Value(notification);
            }
        }

        private void AddObserver(string notificationName, object context, Action<INotification> notify)
        {
            List<KeyValuePair<object, Action<INotification>>> observers;
            if (!m_observerMap.TryGetValue(notificationName, out observers))
            {
                observers = new List<KeyValuePair<object, Action<INotification>>>();
                m_observerMap[notificationName] = observers;
            }
            observers.Add(new KeyValuePair<object, Action<INotification>>(context, notify));
        }

        private void RemoveObserver(string notificationName, object context)
        {
            List<KeyValuePair<object, Action<INotification>>> observers;
            if (!m_observerMap.TryGetValue(notificationName, out observers))
            {
                return;
            }
            observers.RemoveAll(o => o.Key == context);
            if (observers.Count == 0)
            {
                m_observerMap.Remove(notificationName);
            }
        }
    }
}
