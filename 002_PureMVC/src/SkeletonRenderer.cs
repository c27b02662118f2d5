/*
 * Declares a void callback type that takes one SkeletonRenderer argument.
 */
using UnityEngine;
using Spine;

public delegate void UpdateBonesDelegate (SkeletonRenderer skeletonRenderer);
