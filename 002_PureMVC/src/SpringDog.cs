/*
 * Running companion with no behaviour beyond its base class.
 */
using UnityEngine;

public class SpringDog : RunningCompanion
{
}
