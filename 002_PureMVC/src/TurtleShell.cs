/*
 * A bullet type with no members of its own beyond Bullet.
 */
using UnityEngine;

public class TurtleShell : Bullet {
}
