/*
 * Declares a two-member language enum whose members carry display-name attributes, plus a lazily
 * created facade singleton. Its controller setup maps the "START_UP_PUREMVC" notification to
 * StartupCommand; Startup sends that notification and then removes the mapping, so any later
 * Startup call runs no command.
 */
using UnityEngine;

public class Language
{
    
    public enum LanguageType
    {
        [EnumDescriptionAttribute("English")]
        En = 0,
        [EnumDescriptionAttribute("中文")]
        Cn = 1,
    }
}
public class ApplicationFacade : PureMVC.Patterns.Facade
{
    private static ApplicationFacade m_Ins;

    public ApplicationFacade()
        : base()
    {

    }

    protected override void InitializeController()
    {
        base.InitializeController();
        RegisterCommand("START_UP_PUREMVC", typeof(StartupCommand));
    }

    public void Startup()
    {
        SendNotification("START_UP_PUREMVC");
        RemoveCommand("START_UP_PUREMVC");
    }

    public static ApplicationFacade GetInstance()
    {
        if (m_Ins == null)
        {
            m_Ins = new ApplicationFacade();
        }
        return m_Ins;
    }
}
