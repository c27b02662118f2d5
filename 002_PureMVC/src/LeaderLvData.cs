/*
 * Plain data row for one leader level entry, made only of public integer fields.
 */
using UnityEngine;

public class LeaderLvData
{
	public int LeaderLv;
	public int lvl;
	public int item;
	public int itemNum;
	public int rewardGold;
	public int gold;
	public int performace;

	public LeaderLvData (){
	}

}
