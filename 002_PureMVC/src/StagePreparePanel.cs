/*
 * Sets up the screen before a stage. It reads a level id from WindowData, shows Page2 and a Next
 * button first for levels of type 2, and loads the player's hero, pet and mount models along with
 * the leader's name and level. Next hides Page2, slides Page1 in from the left and lifts the
 * list's panel above this window's panel. The Next handler is replaced on every refresh through
 * EventDelegate.Set.
 */
using DG.Tweening;
using UnityEngine;
/// <summary>
/// 关卡准备界面
/// </summary>
public class StagePreparePanel : BaseWindow
{
    public UIButton ButtonGo;
    public UIButton ButtonNext;

    public UIAnimationObject Model_Mount;
    public UIAnimationObject Model_Role;
    public UIAnimationObject Model_Pet;
    public PageOne Page1;
    public PageTwo Page2;

    public UIScrollView Sv_List;

    public UIButton SpriteQc;
    public UIButton SpriteTx;
    public UIButton SpriteHb;
    public UILabel LabelRoleName2;
    public UILabel LabelRoleLv2;
    public override void InitWindowOnAwake()
    {
        preWindowID = WindowID.WindowID_MainPanel;
        windowID = WindowID.WindowID_StagePreparePanel;
        openinfo.showMode = UIWindowShowMode.HideOther;
        openinfo.windowType = UIWindowType.Normal;
        openinfo.topBarMode = UITopBarMode.Need;
        openinfo.backgroundType = UIWindowBackground.Map_Bg;
        base.InitWindowOnAwake();
    }
    public override void RefreshWindowData()
    {
        UIController.GetInstance().beforceToShowBack = true;

        // WindowData must be a boxed int level id.
        int levelId = (int)WindowData;
        LevelData ldata = GlobalFunctions.GetProxy<LevelDataProxy>().GetLevelData(levelId);
        // Only type 2 sets up the pages and buttons or calls Page1.InitPage. Other types leave
        // them as they were in the scene or after the last refresh.
        if (ldata.levelType == 2)
        {
            Page1.gameObject.SetActive(false);
            Page2.gameObject.SetActive(true);
            ButtonGo.gameObject.SetActive(false);
            ButtonNext.gameObject.SetActive(true);
            GlobalFunctions.SendMsg("4005", (short)1);
            Page1.InitPage(levelId);
        }
      
        RoleData data = GlobalFunctions.GetRoleData();
        Model_Role.LoadHeroModel(data);
        Model_Pet.LoadCardModel(data.petCardId);
        Model_Mount.LoadCardModel(data.mountCardId);

        LeaderData leader = GlobalFunctions.GetProxy<RoleProxy>().GetData(data.roleId);
        LabelRoleName2.text = leader.name;
        LabelRoleLv2.text = string.Format("Lv.{0}", leader.Lv);
        EventDelegate.Set(ButtonNext.onClick, () =>
        {
            Page2.gameObject.SetActive(false);
            ButtonGo.gameObject.SetActive(true);
            // Page1 starts 590 units to the left at Page2's height, then tweens to x 0 over 0.3
            // seconds.
            Page1.transform.localPosition = new Vector3(-590, Page2.transform.localPosition.y, 0.0f);
            Page1.transform.DOLocalMoveX(0.0f, 0.3f);
            Page1.gameObject.SetActive(true);
            ButtonNext.gameObject.SetActive(false);
            // One above this window's panel depth, so the scroll list draws over it.
            Sv_List.panel.depth = transform.GetComponent<UIPanel>().depth + 1;
        });
        base.RefreshWindowData();
    }
}
