/*
 * Base command with an empty Execute for subclasses to override; it inherits Notifier, so a
 * subclass can send notifications from its handling.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace PureMVC.Patterns {
    /// <summary>
    /// A base <c>ICommand</c> implementation.
    /// </summary>
    /// <remarks>
    /// Your subclass should override the <c>Execute</c> method where your business logic will handle the <c>INotification</c>.
    /// </remarks>
    /// <seealso cref="PureMVC.Patterns.MacroCommand" />
    public class SimpleCommand : Notifier, ICommand {
        public SimpleCommand() {
        }

        /// <summary>
        /// Does nothing by default; a subclass puts its handling of the notification here, and
        /// MacroCommand can run such a subclass as a subcommand.
        /// </summary>
        public virtual void Execute(INotification notification) {
        }
    }
}
