/*
 * Contract for a Spine skeleton driver exposing its skeleton, bone update events and an explicit
 * LateUpdate.
 */
using Spine;

public interface ISkeletonAnimation
    {
		event UpdateBonesDelegate UpdateLocal;
        event UpdateBonesDelegate UpdateWorld;
		event UpdateBonesDelegate UpdateComplete;

        void LateUpdate ();
		Skeleton Skeleton { get; }
	}
