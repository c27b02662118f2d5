/*
 * Bullet subtype with no own members; all behaviour comes from Bullet.
 */
using UnityEngine;

public class Screw : Bullet
{
}
