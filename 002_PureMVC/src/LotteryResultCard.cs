/*
 * Card display for a lottery result that can light one of two edge effects. PlayEffect turns on
 * the object for the given type, and OnDisable turns both off, so a reused card starts with none
 * lit.
 */
using UnityEngine;

/// <summary>
/// Lottery result card.
/// </summary>
public class LotteryResultCard : CardDisplay
{
    public enum EFFECT_TYPE
    {
        ZISE = 0,
        HUANGSE = 1,
    }

    public Transform E_Zisebian_01;
    public Transform E_Huangsebian_01;

    private void OnDisable()
    {
        E_Huangsebian_01.gameObject.SetActive(false);
        E_Zisebian_01.gameObject.SetActive(false);
    }

    public void PlayEffect( EFFECT_TYPE type)
    {
        switch(type)
        {
            case EFFECT_TYPE.HUANGSE:
                E_Huangsebian_01.gameObject.SetActive(true);
                break;
            case EFFECT_TYPE.ZISE:
                E_Zisebian_01.gameObject.SetActive(true);
                break;
        }
    }
}
