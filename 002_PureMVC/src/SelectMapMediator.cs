/*
 * Binds the map selection window to its WindowID and adds no handlers beyond those of the base
 * mediator.
 */
using PureMVC.Interfaces;
public class SelectMapMediator : UIMediator
{
    public SelectMapMediator() : base(WindowID.WindowID_SelectMapPanel)
    {
        
    }
    protected override void AddEvents()
    {
        base.AddEvents();
    }

    protected override void RemoveEvents()
    {
        base.RemoveEvents();
    }
    private SelectMapPanel Panel { get { return m_Window as SelectMapPanel; } }
}
