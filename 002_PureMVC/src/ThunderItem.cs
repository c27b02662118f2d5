/*
 * When it hits the player, plays a scene effect at the camera and sends a full-screen thunder
 * notification.
 */
using UnityEngine;

public class ThunderItem : GainItem {
	protected override void OnHitPlayer()
	{
		GlobalFunctions.PlaySceneEffect("E_Jinglingshandian_02",CameraController.GetInstance().transform.position);
		GlobalFunctions.SendNotification("FULL_SCREEN_THUNDER","E_Jinglingshandian_01");
	}
}
