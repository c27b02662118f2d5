/*
 * Sets each child's sprite from a resource type and sends the children one after another to a
 * world position, then destroys the whole object.
 */
using UnityEngine;
using DG.Tweening;

public class ResourcesMove : MonoBehaviour
{
    /// <summary>
    /// 移动
    /// </summary>
    public void StartMove(int type, Vector3 endPosition)
    {
        int childCount = transform.childCount;
        
        for (int i = 0; i < childCount; i++)
        {
            Transform child = transform.GetChild(i);

            // 设置图片
            child.GetComponent<UISprite>().spriteName = EnumHandler.GetDescription(typeof(ResEnum), type.ToString());

            // 移动
            child.DOMove(endPosition, 1, false).SetDelay(0.05f * i).SetEase(Ease.InBack);
        }

        // Child i starts after 0.05 × i seconds and moves for 1 second, so with the 2-second
        // destroy, a child with an index above 20 is removed before it arrives.
        Destroy(gameObject, 2);
    }
}
