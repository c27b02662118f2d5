/*
 * Declares a Bullet subclass that adds no members, inheriting all Bullet behavior unchanged.
 */
using UnityEngine;

public class FishBone : Bullet 
{
}
