/*
 * Once, at Start, sizes this RectTransform to a square whose side is the larger parent dimension,
 * e.g. a 1080 by 1920 parent gives 1920 by 1920.
 */
using UnityEngine;

namespace Common.MultiResolution
{
    public class WindowBackgroundFitter : MonoBehaviour
    {
        private Rect parentRect;
        private float resizeValue;

        private void Start()
        {
            parentRect = transform.parent.GetComponent<RectTransform>().rect;
            resizeValue = parentRect.width >= parentRect.height ? parentRect.width : parentRect.height;

            GetComponent<RectTransform>().sizeDelta = new Vector2(resizeValue, resizeValue);
        }
    }
}
