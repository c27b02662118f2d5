/*
 * Timed effect record that ends when its duration passes or its hit count runs out.
 */
using UnityEngine;

public class BuffEffect
{
    public BuffType type;                  //Buff效果类型
    public float passTime = 0.0f;          //经历时间
    public float durationTime = 0.0f;      //持续时间
    public int hitCount = 1;               //可以碰撞的次数   

    public BuffEffect()
    {

    }

    /// <summary>
    /// 执行效果
    /// </summary>
    /// <returns>返回是否为false表示移除该效果</returns>
    public bool Excute()
    {
        // Time advances by the frame delta before the check, so with the default durationTime of 0
        // the first call already returns false. One ReduceHitCount from the default 1 also ends
        // the effect.
        passTime += Time.deltaTime;
        if (passTime >= durationTime || hitCount < 1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 减少碰撞次数
    /// </summary>
    public void ReduceHitCount()
    {
        hitCount--;
    }

   
}
