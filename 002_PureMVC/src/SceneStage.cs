/*
 * Stage button on a map whose GameObject name is its level id. Unless the debug GUI is on, Start
 * sets the Animator's star count or unlock flag from saved pass data. A click on an unlocked or
 * starred "30104" stage triggers a guide step. Pressing scales it to 0.95 and back to 1.
 */
using UnityEngine;
using DG.Tweening;
public class SceneStage : MonoBehaviour
{
    Animator ani;

	// Use this for initialization
	void Start ()
    {
        ani = transform.GetComponent<Animator>();
        if (!StageManager.GetInstance().showDebugGUI)
        {
            InitStage();
        }
	}

    void InitStage()
    {
        LevelDataProxy levelDataProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
        // int.Parse throws if the name is not a number, so every stage object must be named with
        // its level id.
        LevelPassInfo passData = levelDataProxy.GetLevelPassDataById(int.Parse(gameObject.name));
        if (passData != null)
        {
            if (passData.star > 0)
            {
                ani.SetInteger("star", passData.star);
            }
            else
            {
                ani.SetBool("unlock", true);
            }
        }

    }

    void OnClick()
    {
        if (ani.GetBool("unlock") || ani.GetInteger("star") > 0)
        {
            if (name.Equals("30104"))
            {
                GuideProxy mGuideProxy = GlobalFunctions.GetProxy<GuideProxy>();
                mGuideProxy.CheckStepTigger(EVENT_GUIDE_TYPE.FINISH_TRIRD_SCENE);
            }
        }
        SoundManager.GetInstance().PlaySound(SoundType.PRESS_PLAY, false);
    }

    void OnPress(bool isPress)
    {
        if (isPress)
        {
            transform.DOScale(0.95f, 0.2f);
        }
        else
        {
            transform.DOScale(1f, 0.2f);
        }
    }

}
