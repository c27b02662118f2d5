// Stand-in for the Spine runtime's Unity components (spine-unity 2.x, global namespace): SkeletonRenderer,
// SkeletonAnimation, SkeletonDataAsset, AtlasAsset, BoneFollower, SkeletonGhost, AtlasRegionAttacher.
// SkeletonAnimation runs its AnimationState with the frames; drawing, ghosting and atlases are inert.
using System;
using Spine;
using UnityEngine;

public class SkeletonDataAsset : ScriptableObject
{
	public SkeletonData skeletonData = new SkeletonData();

	public SkeletonData GetSkeletonData(bool quiet)
	{
		return skeletonData;
	}
}

public class AtlasAsset : ScriptableObject
{
}

public class SkeletonRenderer : MonoBehaviour
{
	public SkeletonDataAsset skeletonDataAsset;
	public string initialSkinName;
	public Skeleton skeleton;
	public bool valid;
	SkeletonData ownData;

	internal event Action OnReset;

	// The skeleton data when no data asset is set; its two settings are also fields here so a view can set them.
	public SkeletonData Data { get { return skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(false) : ownData ?? (ownData = new SkeletonData()); } }
	public string animations { get { return Data.animations; } set { Data.animations = value; } }
	public string bones { get { return Data.bones; } set { Data.bones = value; } }

	// A copy made by Instantiate gets data of its own.
	public virtual void Awake()
	{
		if (ownData != null)
		{
			ownData = new SkeletonData { animations = ownData.animations, bones = ownData.bones };
		}
		Reset();
	}

	public virtual void Reset()
	{
		skeleton = new Skeleton(Data);
		if (!string.IsNullOrEmpty(initialSkinName))
		{
			skeleton.SetSkin(initialSkinName);
		}
		valid = true;
		if (OnReset != null)
		{
			OnReset();
		}
	}

	public virtual void LateUpdate()
	{
	}
}

public class SkeletonAnimation : SkeletonRenderer, ISkeletonAnimation
{
	public float timeScale = 1f;
	public bool loop;
	public Spine.AnimationState state;
	string animationName;

	public event UpdateBonesDelegate UpdateLocal;
	public event UpdateBonesDelegate UpdateWorld;
	public event UpdateBonesDelegate UpdateComplete;

	public Skeleton Skeleton { get { return skeleton; } }

	// A fresh state for a new component or a copy made by Instantiate.
	public override void Awake()
	{
		state = null;
		base.Awake();
	}

	public string AnimationName
	{
		get
		{
			TrackEntry entry = state != null ? state.GetCurrent(0) : null;
			return entry != null ? entry.ToString() : animationName;
		}
		set
		{
			if (animationName == value)
			{
				return;
			}
			animationName = value;
			if (state == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(value))
			{
				state.ClearTrack(0);
			}
			else
			{
				state.SetAnimation(0, value, loop);
			}
		}
	}

	// Rebuilds the skeleton and starts the state over on track 0; the state object and its listeners stay.
	public override void Reset()
	{
		base.Reset();
		if (state == null)
		{
			state = new Spine.AnimationState(Data);
		}
		else
		{
			state.Restart(Data);
		}
		if (!string.IsNullOrEmpty(animationName))
		{
			state.SetAnimation(0, animationName, loop);
		}
	}

	public virtual void Update()
	{
		if (!valid)
		{
			return;
		}
		state.Update(Time.deltaTime * timeScale);
		state.Apply(skeleton);
		if (UpdateLocal != null)
		{
			UpdateLocal(this);
		}
		if (UpdateWorld != null)
		{
			UpdateWorld(this);
		}
		if (UpdateComplete != null)
		{
			UpdateComplete(this);
		}
	}
}

// Keeps its object on a bone of the skeleton (bone positions in the skeleton's space); a bone the data lacks leaves it where it is.
public class BoneFollower : MonoBehaviour
{
	public SkeletonRenderer skeletonRenderer;
	public string boneName;
	public bool followZPosition = true;
	public bool followBoneRotation = true;

	public void LateUpdate()
	{
		if (skeletonRenderer == null || skeletonRenderer.skeleton == null || string.IsNullOrEmpty(boneName))
		{
			return;
		}
		Bone bone = skeletonRenderer.skeleton.FindBone(boneName);
		if (bone == null)
		{
			return;
		}
		Transform skeletonTransform = skeletonRenderer.transform;
		if (transform.parent == skeletonTransform)
		{
			transform.localPosition = new Vector3(bone.WorldX, bone.WorldY, followZPosition ? 0f : transform.localPosition.z);
		}
		else
		{
			Vector3 position = skeletonTransform.TransformPoint(new Vector3(bone.WorldX, bone.WorldY, 0f));
			transform.position = new Vector3(position.x, position.y, followZPosition ? position.z : transform.position.z);
		}
		if (followBoneRotation)
		{
			transform.rotation = skeletonTransform.rotation;
		}
	}
}

public class SkeletonGhost : MonoBehaviour
{
	public bool ghostingEnabled = true;
}

// Puts the named atlas regions on the named slots of the skeleton beside it, now and whenever that skeleton is reset.
public class AtlasRegionAttacher : MonoBehaviour
{
	[Serializable]
	public class SlotRegionPair
	{
		public string slot;
		public string region;
	}

	public AtlasAsset atlasAsset;
	public SlotRegionPair[] attachments = new SlotRegionPair[0];
	SkeletonRenderer skeletonRenderer;

	void Awake()
	{
		skeletonRenderer = GetComponent<SkeletonRenderer>();
		if (skeletonRenderer != null)
		{
			skeletonRenderer.OnReset += Apply;
		}
		Apply();
	}

	void Apply()
	{
		if (skeletonRenderer == null || skeletonRenderer.skeleton == null)
		{
			return;
		}
		foreach (SlotRegionPair pair in attachments)
		{
			skeletonRenderer.skeleton.FindSlot(pair.slot).Attachment = new RegionAttachment(pair.region);
		}
	}
}
