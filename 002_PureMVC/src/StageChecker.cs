/*
 * Loads neighbouring zones as the camera approaches: the object's name is a zone id whose config
 * gives the previous and next zone ids. Once the camera sees the bounds of preChecker or
 * nextChecker, that zone is loaded. Each side stops checking once LoadStage returns true, and an
 * id of 0, also left when no config is found, disables that side.
 */
using UnityEngine;

public class StageChecker : MonoBehaviour
{
    public Transform preChecker;
    private int preZoneId;

    public Transform nextChecker;
    private int nextZoneId;

    private Bounds mPreCheckBounds;
    private Bounds mNextCheckBounds;

    bool nextLoaded;
    bool preLoaded;
	// Use this for initialization
	void Start ()
    {
        LevelDataProxy levelProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
        LevelZoneConfig config = levelProxy.GetLevelZone(int.Parse(name));
        if (config != null)
        {
            preZoneId = config.preZoneId;
            nextZoneId = config.nextZoneId;
        }

        if (preChecker != null)
        {
            // Bounds are computed once here, so moving a checker later does not change where
            // loading triggers.
            mPreCheckBounds = U2DDraggableCamera.CalculateAbsoluteCollider2DBounds(preChecker);
        }

        if (nextChecker != null)
        {
            mNextCheckBounds = U2DDraggableCamera.CalculateAbsoluteCollider2DBounds(nextChecker);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (!nextLoaded && nextZoneId != 0 && CameraController.GetInstance().IsVisible(mNextCheckBounds))
        {
            nextLoaded = StageManager.GetInstance().LoadStage(nextZoneId.ToString(), true);
        }
        if (!preLoaded && preZoneId != 0 && CameraController.GetInstance().IsVisible(mPreCheckBounds))
        {
            preLoaded = StageManager.GetInstance().LoadStage(preZoneId.ToString(), false);
        }
	}
}
