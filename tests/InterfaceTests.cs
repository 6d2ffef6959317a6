/*
 * Checks interface scripts by building each view through Scene, stepping it frame by frame at 0.05
 * seconds and tapping its buttons. It then reads back layout sizes, fade widths, colors,
 * visibility and callback counts. Each test builds its own view, so the only state they share is
 * the engine's clock and screen.
 */
using Evrerel.Interface;
using UnityEngine;
using Xunit;

// The scripts share the engine's clock and screen: these run one after another.
public class InterfaceTests
{
	[Fact]
	public void AllAnimationStatesPlayAtOnceOnLayersOfTheirOwn()
	{
		var animation = Scene.AnimatedCharacter("idle", "walk", "wave");
		int layer = 0;
		// Enumeration order sets the expected layer: idle on 0, walk on 1 and wave on 2. The final
		// count of 3 shows that no state was skipped or added.
		foreach (AnimationState state in animation)
		{
			Assert.True(state.enabled);
			Assert.Equal(WrapMode.Loop, state.wrapMode);
			Assert.Equal(layer++, state.layer);
			Assert.True(animation.IsPlaying(state.name));
		}
		Assert.Equal(3, layer);
	}

	[Fact]
	public void TableRowSplitsTheWidthAndWrapsItsTexts()
	{
		var row = Scene.TableRow(0.25f);
		var left = row.GetChild<Control>("LeftPart", false);
		var right = row.GetChild<Control>("RightPart", false);
		// The width is set after the texts, and the edge, height and text-width checks read the
		// layout that this call produced for a 200 wide row.
		row.SetTexts("Mass", "Short");
		row.SetExpectedWidth(200);
		Assert.Equal(151, left.BorderMax.x);
		Assert.Equal(51, right.BorderMin.x);
		Assert.Equal(19, row.Height);
		Assert.Equal(49, left.GetChild<SpriteText>("Left", false).DesignSize.x);

		// A right text too long for its column wraps, and the row height grows from 19 to 57.5 to
		// fit the extra lines.
		row.SetTexts("Mass", "A text too long for one line of this column");
		Assert.Equal(57.5f, row.Height);

		// Colorizing tints both backgrounds blue and sets the right text's red to 0.9. The height
		// also moves from 57.5 to 50.5, so coloring changes the row's measured height as well.
		row.Colorize(new Color(0, 0, 1, 1));
		Assert.Equal(1, left.GetChild<Sprite9>("background", false).color.b);
		Assert.Equal(1, right.GetChild<Sprite9>("background", false).color.b);
		Assert.Equal(0.9f, right.GetChild<SpriteText>("Right", false).color.r);
		Assert.Equal(50.5f, row.Height);
	}

	[Fact]
	public void WikiViewShowsItsClippingPanelWhileActive()
	{
		// The clipping panel follows the wiki's own active state in both directions, off and back
		// on.
		var wiki = Scene.WikiView(out ClippingPanel clipping);
		Assert.True(clipping.gameObject.activeSelf);
		wiki.SetActive(false);
		Assert.False(clipping.gameObject.activeSelf);
		wiki.SetActive(true);
		Assert.True(clipping.gameObject.activeSelf);
	}

	[Fact]
	public void VerticalMenuFadesTowardItsEndsAndArrowsScroll()
	{
		var menu = Scene.PanelMenuFade(1, 300, 1000);
		// After one 0.05 second frame the bottom fade is at half its width (25) and the bottom
		// arrow at half alpha. By the third frame the fade reaches its full 50, while the top fade
		// stays 0 at the start of the list and a vertical menu never fades right.
		Scene.Frames(menu, 1, 0.05f);
		Assert.Equal(25, menu.clippingPanel.bottomFade);
		Assert.Equal(0.5f, menu.arrowBottom.color.a);
		Scene.Frames(menu, 2, 0.05f);
		Assert.Equal(0, menu.clippingPanel.topFade);
		Assert.Equal(50, menu.clippingPanel.bottomFade);
		Assert.Equal(0, menu.clippingPanel.rightFade);
		Assert.False(menu.btnTop.gameObject.activeSelf);
		Assert.True(menu.btnBottom.gameObject.activeSelf);

		// One frame after the tap the view has moved 100, and ten more frames bring it to rest at
		// -700. There the fades and arrow buttons swap ends, because the list now sits at its
		// bottom.
		Scene.Tap(menu.btnBottom);
		Scene.Frames(menu, 1, 0.05f);
		Assert.Equal(-100, menu.scrollView.Displacement);
		Scene.Frames(menu, 10, 0.05f);
		Assert.Equal(-700, menu.scrollView.Displacement);
		Assert.Equal(50, menu.clippingPanel.topFade);
		Assert.Equal(0, menu.clippingPanel.bottomFade);
		Assert.True(menu.btnTop.gameObject.activeSelf);
		Assert.False(menu.btnBottom.gameObject.activeSelf);

		Scene.Tap(menu.btnTop);
		Scene.Frames(menu, 10, 0.05f);
		Assert.Equal(0, menu.scrollView.Displacement);
	}

	[Fact]
	public void HorizontalMenuFadesLeftAndRight()
	{
		var menu = Scene.PanelMenuFade(0, 300, 1000);
		// Scrolling to 350 puts the view in the middle of the list, so both side fades are full
		// and both side arrows show, while a horizontal menu keeps its top fade at 0.
		menu.scrollView.ScrollToPos(350, false, false);
		Scene.Frames(menu, 3, 0.05f);
		Assert.Equal(50, menu.clippingPanel.leftFade);
		Assert.Equal(50, menu.clippingPanel.rightFade);
		Assert.Equal(0, menu.clippingPanel.topFade);
		Assert.True(menu.btnLeft.gameObject.activeSelf);
		Assert.True(menu.btnRight.gameObject.activeSelf);
	}

	[Fact]
	public void ShareViewLaysOutAndSwitchesShareButtons()
	{
		// The safe area is inset by 64 only while the view is built, which makes the visible size
		// read 152 rather than the 120 passed in. Once the full screen is restored and frames run,
		// it reads 120 again.
		Screen.safeArea = new Rect(0, 64, Screen.width, Screen.height - 64);
		var share = Scene.ShareView(120);
		Screen.safeArea = new Rect(0, 0, Screen.width, Screen.height);
		Assert.Equal(152, share.VisibleSize);
		Assert.Equal("Share your view of the sky", share.shareCaption.Text);
		Assert.Equal(200, share.shareCaption.DesignSize.x);
		Assert.Equal("Cancel", share.btnCancel.GetChild<SpriteText>("pressed", false).Text);
		Assert.True(share.btnShare.gameObject.activeSelf);
		Assert.False(share.btnFBShare.gameObject.activeSelf);

		int shares = 0, cancels = 0;
		share.OnShareClick = () => shares++;
		share.OnCancelClick = () => cancels++;
		// With 360 on, btnShare hides. Tapping btnFBShare then counts one share, and turning 360
		// off brings btnShare back, which counts the second, giving two shares and one cancel.
		Scene.Tap(share.btn360);
		Scene.Frames(share, 1, 0.05f);
		Assert.True(share.Is360On);
		Assert.False(share.btnShare.gameObject.activeSelf);
		Scene.Tap(share.btnFBShare);
		Scene.Tap(share.btn360);
		Scene.Frames(share, 1, 0.05f);
		Assert.True(share.btnShare.gameObject.activeSelf);
		Assert.False(share.btnFBShare.gameObject.activeSelf);
		Scene.Tap(share.btnShare);
		Scene.Tap(share.btnCancel);
		Assert.Equal((2, 1), (shares, cancels));
		Assert.Equal(120, share.VisibleSize);
	}
}
