/*
 * A scene block that, each time it is enabled, tags itself and sets its layer to "Bridge", then
 * decides whether its floor object is shown. When the global inevitableCliff flag is set, the
 * floor is hidden; otherwise floorType chooses shown, hidden or a random pick.
 */
using UnityEngine;

public class Bridge : SceneObject
{
	public enum FLOOR_TYPE{
		RANDOM,
		HIDE,
		SHOW
	}
	
	public GameObject m_Floor;
	public FLOOR_TYPE floorType;

	bool m_bShowFloor = false;
	
	void OnEnable()
	{
		tag = "Bridge";
		
		GlobalFunctions.SetLayer(transform, "Bridge");
		
		if(GlobalVariables.inevitableCliff)
		{
			HideBridgeFloor();
			return;
		}
			
		switch(floorType)
		{
			case FLOOR_TYPE.RANDOM:
				// Integer Random.Range excludes the upper bound, so ran is 0 or 1, an even chance.
				int ran = Random.Range(0, 2);
				if(ran == 1)
					ShowBridgeFloor();
				else
					HideBridgeFloor();
			break;
			case FLOOR_TYPE.SHOW:
					ShowBridgeFloor();
			break;
			case FLOOR_TYPE.HIDE:
					HideBridgeFloor();
			break;
		}
	}
	
	public void ShowBridgeFloor()
	{
		if(m_Floor)
		{
			m_Floor.SetActive(true);
			// A shown floor makes the collider solid and a hidden one turns it into a trigger;
			// m_bShowFloor mirrors this for FloorIsVisible.
			collider.isTrigger = false;
			m_bShowFloor = true;
		}
		else
		{
			Debug.LogWarning("floor is not found");
		}
	}
	
	public void HideBridgeFloor()
	{
		if(m_Floor)
		{
			m_Floor.SetActive(false);
			collider.isTrigger = true;
			m_bShowFloor = false;
		}
		else
		{
			Debug.LogWarning("floor is not found");
		}
	}
	
	
	protected override void OnEnterToView()
	{	
		base.OnEnterToView();
	}
	
	public bool FloorIsVisible()
	{
		return m_bShowFloor;
	}
}
