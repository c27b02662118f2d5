/*
 * Test button that plays the assigned building's death animation, shows its destroy effect at the
 * hit point and scatters its debris pieces.
 */
using UnityEngine;

public class TestBuilding : MonoBehaviour {

    public Building building;
	public TestBuilding() {
		
	}

    void Start()
    {

    }

    void OnGUI()
    {
        if (GUILayout.Button("Boom"))
        {
            if (building != null)
            {
                building.BodyAni.PlayAnimation("dead_01");
                // The effect is skipped only when the name is exactly the empty string.
                if (!string.Empty.Equals(building.destoryEffect))
                {
                    GlobalFunctions.PlaySceneEffect(building.destoryEffect, building.GetHitPointPosition());
                }
                CreateClips(building.clips);
            }                        
        }
    }

    public void CreateClips(Transform[] clips)
    {
        // Each clone is tagged, placed at the building's position moved by its Shrapnel offset in
        // x and y (z unchanged) and parented under the clip root. It then gets a random impulse
        // within the x and y force ranges plus the fixed torque.
        for (int i = 0; i < clips.Length; i++)
        {
            var go = Instantiate(clips[i]) as Transform;
            go.gameObject.tag = "ItemClip";
            Shrapnel script = go.GetComponent<Shrapnel>();
            var pos = building.transform.position;
            pos.Set(pos.x + script.offset.x, pos.y + script.offset.y, pos.z);
            go.parent = GlobalFunctions.GetClipRoot();
            go.position = pos;
            Rigidbody rigid = go.GetComponent<Rigidbody>();
            var force = new Vector3(Random.Range(script.xforceRange.x, script.xforceRange.y), Random.Range(script.yforceRange.x, script.yforceRange.y), 0);
            rigid.AddForce(force, ForceMode.Impulse);
            rigid.AddTorque(script.torque, ForceMode.Impulse);
        }
    }
}
