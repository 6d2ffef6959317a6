/*
 * Drives edge fades and arrow hints for a ScrollView. Each frame, Update decides whether content
 * is hidden before the start and after the end, and eases begValue and endValue toward those
 * 0-or-1 targets through MathEx.go_to. It then feeds those values into the FadeClippingPanel fades
 * and the arrow sprites' alpha. Fades go on top and bottom when scrollView.Dimension is 1, and on
 * left and right when it is 0. Clicking an arrow button scrolls to the start or the end.
 */
using UnityEngine;
using Evrerel.Interface;
using Evrerel.MathLib;

public class PanelMenuFade : MonoBehaviour
{
	public FadeClippingPanel clippingPanel;
	public ScrollView scrollView;
	
	public float MAX_BORDER_VALUE = 50.0f;
	public float animationSpeed = 10;
	public float begLimit = 26;
	public float endLimit = 26;
	
	public float begTarget;
	public float endTarget;
	
	public float begValue;
	public float endValue;
	
	public float displacement;
	
	public SpriteBase arrowLeft;
	public SpriteBase arrowRight;
	public SpriteBase arrowTop;
	public SpriteBase arrowBottom;
	
	public Button btnLeft;
	public Button btnRight;
	public Button btnTop;
	public Button btnBottom;
	
	void Start()
	{
		btnLeft.  OnButtonClick += OnArrowClick;
		btnRight. OnButtonClick += OnArrowClick;
		btnTop.   OnButtonClick += OnArrowClick;
		btnBottom.OnButtonClick += OnArrowClick;
	}
	
	void Update()
	{
		displacement = scrollView.Displacement;
		// Displacement is negative once scrolled past the start; with begLimit 26, a displacement
		// of -30 gives -4 and turns the start hint on, while -20 leaves it off.
		if (displacement + begLimit < 0)
			begTarget = 1.0f;
		else
			begTarget = 0.0f;
		
		// Hidden content after the view is ContentSize + displacement - Size; content 500, size
		// 300 and displacement -150 leave 50, above endLimit 26, so the end hint shows.
		if (scrollView.ContentSize + displacement - scrollView.Size > endLimit)
			endTarget = 1.0f;
		else
			endTarget = 0.0f;
		
		MathEx.go_to(ref begValue, begTarget, Time.deltaTime*animationSpeed);	
		MathEx.go_to(ref endValue, endTarget, Time.deltaTime*animationSpeed);
		
		clippingPanel.topFade    = scrollView.Dimension == 1 ? MAX_BORDER_VALUE*begValue : 0;
		clippingPanel.bottomFade = scrollView.Dimension == 1 ? MAX_BORDER_VALUE*endValue : 0;
		
		clippingPanel.leftFade   = scrollView.Dimension == 0 ? MAX_BORDER_VALUE*begValue : 0;
		clippingPanel.rightFade  = scrollView.Dimension == 0 ? MAX_BORDER_VALUE*endValue : 0;
		if (arrowLeft != null)
			arrowLeft.color.a = begValue;
		if (arrowRight != null)
			arrowRight.color.a = endValue;
		
		if (arrowTop != null)
			arrowTop.color.a = begValue;
		if (arrowBottom != null)
			arrowBottom.color.a = endValue;
		
		// Buttons follow the targets rather than the eased values, so they switch at once while
		// the arrows fade.
		btnLeft.SetActive (begTarget == 1);
		btnRight.SetActive(endTarget == 1);
		btnTop.SetActive (begTarget == 1);
		btnBottom.SetActive(endTarget == 1);
	}
	
	private void OnArrowClick(Button who)
	{
		Debug.Log("Arrow "+who.name + " pressed");
		// Left and top buttons scroll to position 0, the others to ContentSize.
		scrollView.ScrollToPos(who == btnLeft || who == btnTop ? 0 : scrollView.ContentSize, true, false);	
	}
}
