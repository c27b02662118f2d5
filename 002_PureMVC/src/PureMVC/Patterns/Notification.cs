using System;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    /// <summary>
    /// A base <c>INotification</c> implementation.
    /// <para/>
    /// PureMVC does not rely upon underlying event models such
    /// as the one provided with Flash, and ActionScript 3 does
    /// not have an inherent event model.
    /// <para/>
    /// The Observer Pattern as implemented within PureMVC exists
    /// to support event-driven communication between the
    /// application and the actors of the MVC triad.
    /// <para/>
    /// Notifications are not meant to be a replacement for Events
    /// in Flex/Flash/Apollo. Generally, <c>IMediator</c> implementors
    /// place event listeners on their view components, which they
    /// then handle in the usual way. This may lead to the broadcast of <c>Notification</c>s to
    /// trigger <c>ICommand</c>s or to communicate with other <c>IMediators</c>. <c>IProxy</c> and <c>ICommand</c>
    /// instances communicate with each other and <c>IMediator</c>s
    /// by broadcasting <c>INotification</c>s.
    /// <para/>
    /// A key difference between Flash <c>Event</c>s and PureMVC
    /// <c>Notification</c>s is that <c>Event</c>s follow the
    /// 'Chain of Responsibility' pattern, 'bubbling' up the display
    /// hierarchy until some parent component handles the <c>Event</c>,
    /// while PureMVC <c>Notification</c>s follow a
    /// 'Publish/Subscribe' pattern. PureMVC classes need not be
    /// related to each other in a parent/child relationship in order
    /// to communicate with one another using <c>Notification</c>s.    
    /// </summary>
    public class Notification : INotification
    {
        /// <summary>
        /// COnstructor. 
        /// </summary>
        /// <param name="name">The name notification.</param>
        public Notification(string name) : this(name, null, null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">         The name notification.</param>
        /// <param name="body">The body of the notification, usually a single object reference, an array or hash, but can contain any Type of data.</param>
        public Notification(string name, object body) : this(name, body, null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">     The name of the notification</param>
        /// <param name="body">     The body of the notification, usually a single object reference, an array or hash, but can contain any Type of data.</param>
        /// <param name="type">     The type of the notification, which can be used to send messages between PureMVC 
        ///                         and the view component.</param>
        public Notification(string name, object body, string type)
        {
            m_name = name;
            m_body = body;
            m_type = type;
        }

        /// <summary>
        /// Return the string representation of the Notification object.
        /// </summary>
        /// <returns>The string representation of the <c>Notification</c> object.</returns>
        public override string ToString()
        {
            string msg = "Notification Name: " + Name;
            msg += "\nBody:" + ((Body == null) ? "null" : Body.ToString());
            msg += "\nType:" + ((Type == null) ? "null" : Type);
            return msg;
        }

        #region INotification Members

        /// <summary>
        /// The name of the <c>Notification</c> instance. To support this interface.
        /// </summary>
        public virtual string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// The body of the <c>Notification</c> object. 
        /// </summary>
        public virtual object Body
        {
            get { return m_body; }
            set { m_body = value; }
        }

        /// <summary>
        /// The type of the <c>Notification</c> object.
        /// </summary>
        public virtual string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        #endregion 

        #region Private Members

        private string m_name;
        private string m_type;
        private Object m_body;

        #endregion 
    }
}
