/*
 * A bullet type that adds nothing to its Bullet base.
 */
using UnityEngine;

public class TanksBullet : Bullet {
}
