/*
 * Runs once at start, for START_UP_PUREMVC: first ControllerPrepCommand binds the notification
 * names to their commands, then ModelPrepCommand registers the proxies, and last ViewPrepCommand
 * registers the mediators, whose handlers may already reach proxies and commands.
 */
using PureMVC.Patterns;

public class StartupCommand : MacroCommand
{
    protected override void InitializeMacroCommand()
    {
        AddSubCommand(typeof(ControllerPrepCommand));
        AddSubCommand(typeof(ModelPrepCommand));
        AddSubCommand(typeof(ViewPrepCommand));
    }
}
