/*
 * A web view control that routes enable and disable to overridable hooks, which are empty here.
 */
namespace Evrerel.Interface
{
public class WebView : Control
{
	void OnEnable()
	{
		OnEnableImplEvrerel();
	}

	void OnDisable()
	{
		OnDisableImplEvrerel();
	}

	public virtual void OnEnableImplEvrerel()
	{
	}

	public virtual void OnDisableImplEvrerel()
	{
	}
}
}
