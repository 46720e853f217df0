/*
 * Removes the swipe tip by destroying the scene object found by the name SwipeTip.
 */
using UnityEngine;

public class RemoveSwipeTip : MonoBehaviour
{
    public void removeSwipeTip()
    {
        Destroy(GameObject.Find("SwipeTip"));
    }
}
