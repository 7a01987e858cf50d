/*
 * Counts objects named good inside this trigger and posts GoodChange after each enter or exit. At
 * Start the goods transforms are reparented to the parent of this object's root, so they stop
 * moving with this hierarchy.
 */
using UnityEngine;
using DG.Tweening;
using ExtensityMethodLibrary;

public class GoodTriger : MonoBehaviour
{
    /// <summary>
    /// Starts from the serialized value; each enter adds 1 and each exit subtracts 1.
    /// </summary>
    public int totleGoods = 0;
    public Transform[] goods;

    private void Start()
    {
        for (int i = 0; i < goods.Length; i++)
        {
            goods[i].parent = transform.root.parent;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "good")
        {
            totleGoods--;
            NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "good")
        {
            totleGoods++;
            NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
        }
    }
}
