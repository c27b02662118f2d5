/*
 * Shows a star rating by turning on the first N children of this object and turning off the rest,
 * caching the children on the first setStar call. setStar has to run before either last-star
 * method, since both index stars[m_star - 1]. After a change, a UIGrid on the same object, if
 * there is one, is told to reposition.
 */
using UnityEngine;

public class StarComponent : MonoBehaviour
{
    //通关之星
    [HideInInspector]
    public Transform[] stars;
    [HideInInspector]
    public int StarCount = 0;
    private int m_star = -1;

    private void Init()
    {
        int i = 0;
        StarCount= this.transform.childCount;
        stars = new Transform[StarCount];
        for (i=0; i<StarCount; i++)
        {
            stars[i] = this.transform.GetChild(i);
        }
    }

    public bool setStar(int star)
    {
        if (StarCount == 0) { Init(); }
        // m_star starts at -1, so the first call with any count applies it; a repeated count
        // returns false without touching the children.
        if (m_star == star) { return false; }
        m_star = star;
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].gameObject.SetActive(i < m_star);
        }
        UIGrid g = this.GetComponent<UIGrid>();
        if (g != null)
        {
            g.repositionNow = true;
        }
        return true;
    }

    //播放最后一颗星星的缩放效果
    public void PlayLastStarEffect()
    {
        TweenScale scale = stars[m_star - 1].GetComponent<TweenScale>();
        if (scale != null)
        {
            scale.ResetToBeginning();
            scale.PlayForward();

        }

    }

    //最后一颗星星的缩放设为0
    public void ScaleEffectStar()
    {
        stars[m_star - 1].localScale = Vector3.zero;
    }

}
