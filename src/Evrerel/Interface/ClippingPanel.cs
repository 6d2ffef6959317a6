namespace Evrerel.Interface
{
public class ClippingPanel : Control
{
}

// The fades are read by the renderer, which is not rebuilt.
public class FadeClippingPanel : ClippingPanel
{
	public float topFade;
	public float bottomFade;
	public float leftFade;
	public float rightFade;
}
}
