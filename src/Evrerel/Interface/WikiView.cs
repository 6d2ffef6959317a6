/*
 * Turns the serialized clipping panel on just before the base enable logic and off just before the
 * base disable logic.
 */
using UnityEngine;

namespace Evrerel.Interface
{
public class WikiView : WebView
{
    [SerializeField]
    private ClippingPanel clippingPanel;

    public override void OnEnableImplEvrerel()
    {
        clippingPanel.SetActive(true);
        base.OnEnableImplEvrerel();
    }

    public override void OnDisableImplEvrerel()
    {
        clippingPanel.SetActive(false);
        base.OnDisableImplEvrerel();
    }

    }
}
