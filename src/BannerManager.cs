/*
 * Requests a banner ad when the scene starts. SetUIHaveBanner then moves the listed panels and
 * dark backgrounds vertically to make room for the banner, leaving each rect's horizontal offsets
 * unchanged.
 */
using UnityEngine;
using LormeTix.Bridge;

public class BannerManager : MonoBehaviour
{
    public RectTransform[] panelBanner;
    public RectTransform[] bgDark;

    void Start()
    {
        BridgeController.instance.ShowBannerAd();
    }

    public void SetUIHaveBanner()
    {
        for (int i = 0; i < panelBanner.Length; i++)
        {
            panelBanner[i].offsetMin = new Vector2(panelBanner[i].offsetMin.x, 0f);
            // The panel's bottom is pinned to its anchor at 0 and its top edge is moved 50 units
            // below the top anchor.
            panelBanner[i].offsetMax = new Vector2(panelBanner[i].offsetMax.x, -50f);
        }
        for (int j = 0; j < bgDark.Length; j++)
        {
            bgDark[j].offsetMin = new Vector2(bgDark[j].offsetMin.x, -10f);
            bgDark[j].offsetMax = new Vector2(bgDark[j].offsetMax.x, 60f);
        }
    }
}
