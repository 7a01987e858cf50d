/*
 * On Start, and only once per instance as guarded by initFlag, creates the special-offer prefab
 * and parents it under this RectTransform. It then copies this rect's size, anchors, offsets and
 * pivot onto the new item and resets the item's local position, rotation and scale. Finally, the
 * loader's frame image is made transparent by setting its alpha to 0 while keeping its RGB.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialOfferLoader : MonoBehaviour {
    public GameObject specialOfferStoreItemPrefab;
    public GameObject specialOfferItem;
    public Image loaderImageFrame;
    /// <summary>
    /// initFlag guards Init only. Each ShowSpecialOffer from the context menu creates another item,
    /// and specialOfferItem then refers to the newest one.
    /// </summary>
    public bool initFlag;

    void Start ()
    {
        Init();
    }

    public void Init()
    {
        if(!initFlag)
        {
            ShowSpecialOffer();
            initFlag = true;
        }
    }

    [ContextMenu("ShowSpecialOffer")]
    public void ShowSpecialOffer()
    {
        // Both the prefab and this object need a RectTransform. The item is created without a
        // parent and reparented in CopyRectTransformValues.
        specialOfferItem = Instantiate(specialOfferStoreItemPrefab);
        RectTransform targetRectTransform = specialOfferItem.gameObject.GetComponent<RectTransform>();
        RectTransform sourceRectTransform = this.gameObject.GetComponent<RectTransform>();
        CopyRectTransformValues(ref targetRectTransform, ref sourceRectTransform);
        HideLoaderFrame();
    }

    [ContextMenu("HideLoaderFrame")]
    public void HideLoaderFrame()
    {
        // Falls back to an Image on this object when none is assigned; with neither, nothing is
        // hidden.
        if(loaderImageFrame == null){ loaderImageFrame = this.gameObject.GetComponent<Image>(); }
        if(loaderImageFrame != null)
        {
            loaderImageFrame.color = new Color(loaderImageFrame.color.r, loaderImageFrame.color.g, loaderImageFrame.color.b, 0);
        }
    }

    void CopyRectTransformValues(ref RectTransform targetRectTransform, ref RectTransform sourceRectTransform)
    {
        // Order matters. The offsets copied after the anchors set the final rect, and the
        // localPosition reset at the end overrides the anchoredPosition copied earlier, putting
        // the item's pivot at the parent's local origin.
        targetRectTransform.parent = sourceRectTransform;
        targetRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, sourceRectTransform.rect.width);
        targetRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, sourceRectTransform.rect.height);
        targetRectTransform.anchoredPosition = sourceRectTransform.anchoredPosition;
        targetRectTransform.anchorMax = sourceRectTransform.anchorMax;
        targetRectTransform.anchorMin = sourceRectTransform.anchorMin;
        targetRectTransform.offsetMax = sourceRectTransform.offsetMax;
        targetRectTransform.offsetMin = sourceRectTransform.offsetMin;
        targetRectTransform.pivot = sourceRectTransform.pivot;
        targetRectTransform.localPosition = Vector3.zero;
        targetRectTransform.localRotation = Quaternion.identity;
        targetRectTransform.localScale = Vector3.one;
    }
}
