// Stand-in for NGUI's UIAtlas (plug-in not available): an atlas known by its object's name; the art is not loaded.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
