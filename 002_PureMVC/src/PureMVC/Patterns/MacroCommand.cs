/*
 * A command that runs a queue of other command types in the order they were added, creating a
 * fresh instance of each and passing the same notification to each one. Subclasses fill the queue
 * in InitializeMacroCommand, which the base constructor calls. Execute empties the queue as it
 * goes, so the same instance runs its subcommands only once.
 */
using System;
using System.Collections.Generic;

using PureMVC.Interfaces;
using PureMVC.Patterns;

using UnityEngine;

namespace PureMVC.Patterns
{
    /// <summary>
    /// A base <c>ICommand</c> implementation that executes other <c>ICommand</c>s.
    /// </summary>
    /// <remarks>
    /// A <c>MacroCommand</c> maintains an list of <c>ICommand</c> Types called <i>SubCommands</i>.
    /// <para>
    /// Unlike <c>SimpleCommand</c>, subclasses of <c>MacroCommand</c> <u>should not</u>
    /// override the <c>Execute</c> method. Instead, overriden <c>InitializeMacroCommand</c>,
    /// calling <c>AddSubCommand</c> once for each <c>ICommand</c> to be executed.</para>
    /// <para>
    /// When <c>Execute</c> is called, the <c>MacroCommand</c> instantiates and calls <c>Execute</c> on each of its <i>SubCommands</i> turn. 
    /// Each <c>SubCommand</c> will be passed a reference to the original <c>INotification</c> that was passed to the <c>MacroCommand</c>'s <c>Execute</c> method.
    /// </para>
    /// <para>
    /// Unlike <c>SimpleCommand</c>, your subclass should not call <c>RegisterCommand</c>
    /// when overriding <c>InitializeMacroCommand</c>, since <i>SubCommands</i> are not
    /// instantiated until the <c>MacroCommand</c> is executed. You register the <c>MacroCommand</c> itself to handle the notifications
    /// that trigger the <i>SubCommand</i>s, and it is only themeselves they will instantiate.
    /// </para>
    /// <para>
    /// Your subclass should not define an <c>Execute</c> method, as this is done in the base class and delegates to the <i>SubCommand</i>s.</para>
    /// </remarks>
    /// <seealso cref="PureMVC.Patterns.SimpleCommand" />
    public class MacroCommand : Notifier, ICommand
    {
        /// <summary>
        /// Queue of command types, consumed from the front by Execute.
        /// </summary>
        private IList<Type> m_subCommands;

        public MacroCommand()
        {
            m_subCommands = new List<Type>();
            // Called from the base constructor, so an override runs before the body of the
            // subclass's own constructor and cannot rely on anything that body sets.
            InitializeMacroCommand();
        }

        /// <summary>
        /// Each pass takes the head type, runs it, and only then removes it; if a subcommand
        /// throws, its type stays at the head and the rest stay queued.
        /// </summary>
        public virtual void Execute(INotification notification)
        {
            while (m_subCommands.Count > 0)
            {
                Type commandType = m_subCommands[0];
                // Needs a public parameterless constructor on the type, and throws if there is
                // none.
                var command = Activator.CreateInstance(commandType);               
                // A type that does not implement ICommand is still created, then skipped and
                // removed without running.
                if (command is ICommand)
                {
                    (command as ICommand).Execute(notification);
                }
                m_subCommands.RemoveAt(0);
            }
        }

        /// <summary>
        /// Initialize the <c>MacroCommand</c>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// In your subclass, override this method to
        /// initialize the <c>MacroCommand</c>'s subcommand
        /// list with <c>ICommand</c> class references like
        /// this:
        /// </para>
        /// <code>
        /// // Initialize MyMacroCommand
        /// protected override void InitializeMacroCommand()
        /// {
        ///     AddSubCommand(typeof(Command1));
        ///     AddSubCommand(typeof(Command2));
        ///     AddSubCommand(typeof(Command3));
        /// }
        /// </code>
        /// <para>
        /// Note that <i>SubCommand</i>s may be any <c>ICommand</c> implementor,
        /// <c>MacroCommand</c>s or <c>SimpleCommand</c>s are both acceptable.
        /// </para>
        /// </remarks>
        protected virtual void InitializeMacroCommand()
        {
        }

        /// <summary>
        /// Add a <i>SubCommand</i>.
        /// </summary>
        /// <remarks>
        ///  <para>
        /// The <i>SubCommands</i> will be called in First In/First Out (FIFO) order.
        /// </para>
        /// </remarks>
        /// <param name="commandType">A reference to the <c>Type</c> of the ICommand</param>
        protected void AddSubCommand(Type commandType)
        {
            // Nothing is checked here: a duplicate type runs once per entry, and a null type makes
            // Execute throw when it reaches it.
            m_subCommands.Add(commandType);
        }
    }
}
