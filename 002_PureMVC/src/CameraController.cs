/*
 * Drives a camera that follows a target along x, tests bounds against its view frustum, and shakes
 * the view. SetPosition snaps the camera, while SmoothMoveToPos eases only x toward a point once
 * StartMove(true) has been called, keeping the y and z that SetPosition last wrote into the shared
 * goalPosition. Each LateUpdate first advances any shake, which moves the camera's viewport rect
 * rather than its transform, then recomputes the frustum planes that IsVisible tests against.
 * GetInstance finds the single instance lazily.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public Vector3 offset;
    public Vector3 deadOffset;//死的时候镜头的偏移
	public float panSpringiness;
	private Transform m_Target;
    private Plane[] planes;//判断是否在镜头里
    private static CameraController instance;
	
    private Vector3 goalPosition;
	private bool m_bStart = false;

    private bool isShake;
    public bool testShake;
    private float shakeDuration;
    public float shakeInterval = 0.015f;//震动间隔时间
    public float shakeStrength = 0.008f;//震动位移
    private float preShakeTime = 0f;
    private bool bHorShake;//横向抖动
    /// <summary>
    /// Signed viewport offset. While shaking, its sign flips every frame, and a value of zero is
    /// reseeded from shakeStrength.
    /// </summary>
    private float aa;//当前震动偏移

    public static CameraController GetInstance()
    {
        if (!instance)
        {
            // The result is cached after the first scene search. If no instance exists, null is
            // returned and the search repeats on the next call.
            instance = FindObjectOfType(typeof(CameraController)) as CameraController;
            if (!instance)
            {
                Debug.Log("Can not find CameraController instance");
            }
        }
        return instance;
    }
	void LateUpdate() {
        UpdateShake();
        UpdatePlane();
	}
	
    public void SetPosition(Vector3 position, bool enableOffset = true)
    {
        if (enableOffset)
        {
            // Example: target x 5 and offset.x 2 give x -993. y gets offset.y added, but z always
            // comes from offset.z alone.
            goalPosition.x = position.x + offset.x - 1000f;//HDK镜头从-1000开始（防止UI被看到）
            goalPosition.y = position.y + offset.y;
        }
        else
        {
            goalPosition.x = position.x;
            goalPosition.y = position.y;
        }

        goalPosition.z = offset.z;
        transform.position = goalPosition;
    }
	
	//移动函数
	public void SmoothMoveToPos( Vector3 position, float speed ){
		
		//碰撞镜头后停止移动
		if(m_bStart == false){
			return;
		}

		//防止镜头会自己移动
		float rt = Time.deltaTime;
		// A zero delta, as when paused, returns before panSpringiness is changed.
		if(rt == 0){
			return;
		}		
		// Example: speed 900 makes panSpringiness 1, so at deltaTime 0.02 the lerp covers 2% of
		// the remaining gap per frame. y and z keep their last values.
		panSpringiness = speed/900;
		
	    float tempoffset = offset.x;
	    Hero hero = Hero.GetInstance();
        if (hero != null && hero.IsDead())
        {
            tempoffset = deadOffset.x;//死的时候镜头往后
        }
	    goalPosition.x = Mathf.Lerp(goalPosition.x, position.x + tempoffset, panSpringiness * Time.deltaTime);
	    transform.position = goalPosition;
	}

    //更新镜头平面视野范围
    void UpdatePlane()
    {
        planes = GeometryUtility.CalculateFrustumPlanes(camera);
    }

    //检测碰撞体是否在镜头里
    public bool IsVisible(Bounds bounds)
    {
        // Uses the planes from the most recent LateUpdate, so at least one LateUpdate must have
        // run.
        return GeometryUtility.TestPlanesAABB(planes, bounds);
    }
	
	public void StartMove( bool bMove ){
		m_bStart = bMove;
	}
	
	void UpdateShake()
    {
        if (testShake)
        {
            // Inspector toggle that fires one default vertical shake and then clears itself.
            StartShake(0.3f, false);
            testShake = false;
        }

        ShakeCamera();
    }

    /// <summary>
    /// 震动镜头
    /// </summary>
    /// <param name="shakeTime"></param>震动持续时间
    /// <param name="horShake"></param>是否水平震动（默认是垂直震动）
    public void StartShake(float shakeTime = 0.3f, bool horShake = false)
    {
        // Keeps the current shakeInterval, shakeStrength and offset aa. Only the overload below
        // replaces them.
        shakeDuration = shakeTime;
        preShakeTime = 0f;
        isShake = true;
        bHorShake = horShake;
    }

    /// <summary>
    /// 震动镜头
    /// </summary>
    /// <param name="shakeStrength"></param>震动幅度
    /// <param name="shakeTime"></param>震动持续时间
    /// <param name="horShake"></param>是否水平震动（默认是垂直震动）
    public void StartShake(float shakeInterval, float shakeStrength, float shakeTime = 0.3f, bool horShake = false)
    {
        this.shakeInterval = shakeInterval;
        this.shakeStrength = shakeStrength;
        aa = 0f;
        shakeDuration = shakeTime;
        preShakeTime = 0f;
        isShake = true;
        bHorShake = horShake;
    }

    void EndShakeCamera()
    {
        isShake = false;
        shakeDuration = 0f;
        preShakeTime = 0f;
        // Restores the full-screen viewport that ShakeCamera offsets.
        transform.camera.rect = new Rect(0, 0, 1, 1);//恢复正常的左下角坐标
    }

    void ShakeCamera()
    {
        if (isShake)
        {
            float dleaTiem = Time.deltaTime;
            shakeDuration -= dleaTiem;
            if (aa == 0f)
            {
                aa = shakeStrength;//取初始值shakeStrength
            }
            // Flips on every frame, not only on interval ticks, so the sign applied at a tick
            // depends on how many frames passed since the last one.
            aa = -aa;
            if (shakeDuration <= 0f)
            {
                //结束震动
                EndShakeCamera();
            }
            else
            {
                preShakeTime += dleaTiem;
                // Example: with interval 0.015 at 60 fps, each frame exceeds the interval, so the
                // rect moves every frame by plus or minus aa in viewport units.
                if (preShakeTime >= shakeInterval)
                {
                    preShakeTime = 0f;
                    if (bHorShake)
                    {
                        transform.camera.rect = new Rect(aa, 0, 1, 1);
                    }
                    else
                    {
                        transform.camera.rect = new Rect(0, aa, 1, 1);
                    }
                }
            }
        }
    }
}
