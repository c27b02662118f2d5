/*
 * Bullet subtype with no own members; it behaves exactly like Bullet.
 */
using UnityEngine;

public class Bottles : Bullet 
{
}
