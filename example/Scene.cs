// The engine's part: builds each script's objects as a scene would (inactive, children by the names
// the script looks up, serialized fields set, then activated) and sends it the engine's messages.
using System.Reflection;
using Evrerel.Interface;
using UnityEngine;

/// <summary>
/// Each builder returns its root already started: active, woken and sent Start once.
/// </summary>
public static class Scene
{
	// An object under parent, or an inactive root when parent is null.
	public static T Add<T>(string name, Component parent) where T : Component, new()
	{
		var gameObject = new GameObject(name);
		// A root starts inactive so that AddComponent does not wake a script before its children
		// and fields are in place; children stay active themselves and wake with the root.
		if (parent == null)
			gameObject.SetActive(false);
		else
			gameObject.transform.SetParent(parent.transform);
		// Under an inactive root the component is not woken here; under an active parent,
		// AddComponent runs its Awake and OnEnable at once.
		return gameObject.AddComponent<T>();
	}

	// Sets a private serialized field, as the engine's serializer does.
	public static void Serialize(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

	// Sends a message to every object under root, as the engine does each frame.
	public static void Broadcast(Component root, string message)
	{
		// The parent gets the message before its children, depth first; SendMessage skips objects
		// inactive in the hierarchy, so an inactive subtree receives nothing.
		root.gameObject.SendMessage(message);
		for (int i = 0; i < root.transform.childCount; i++)
			Broadcast(root.transform.GetChild(i), message);
	}

	public static void Frames(Component root, int count, float deltaTime)
	{
		// Every Update in these frames sees this same step.
		Time.deltaTime = deltaTime;
		for (int i = 0; i < count; i++)
			Broadcast(root, "Update");
	}

	/// <summary>
	/// The message goes only to the button's own object, not to its children, and is ignored if the
	/// button is inactive in the hierarchy.
	/// </summary>
	public static void Tap(Component button) => button.gameObject.SendMessage("OnMouseUpAsButton");

	static T Start<T>(T root) where T : Component
	{
		// Activation runs Awake then OnEnable on each component of the tree, parents first, all
		// before Start is broadcast.
		root.gameObject.SetActive(true);
		Broadcast(root, "Start");
		return root;
	}

	public static Animation AnimatedCharacter(params string[] clips)
	{
		var animation = Add<Animation>("Character", null);
		foreach (string clip in clips)
			animation.AddClip(clip);
		// The script is added after the clips while the object is still inactive, so it wakes at
		// Start with every state present.
		animation.gameObject.AddComponent<PlayAllAnimationStates>();
		return Start(animation);
	}

	public static TableRow TableRow(float leftRatio)
	{
		var row = Add<TableRow>("Row", null);
		// This is set before Start so the row's Awake and Start see it.
		row.leftRatio = leftRatio;
		foreach (string side in new[] { "Left", "Right" })
		{
			// Each side gets a part named LeftPart or RightPart, holding a Sprite9 background and
			// a SpriteText named after the side with the table style key.
			var part = Add<Control>(side + "Part", row);
			Add<Sprite9>("background", part);
			Add<SpriteText>(side, part).styleKey = "table";
		}
		return Start(row);
	}

	public static WikiView WikiView(out ClippingPanel clippingPanel)
	{
		var view = Add<WikiView>("Wiki", null);
		// The panel is not a child of the view, so starting the view neither activates nor wakes
		// it.
		clippingPanel = Add<ClippingPanel>("WikiClipping", null);
		// The private field is filled before Start so the view's Awake can use it.
		Serialize(view, "clippingPanel", clippingPanel);
		return Start(view);
	}

	public static PanelMenuFade PanelMenuFade(int dimension, float size, float contentSize)
	{
		var menu = Add<PanelMenuFade>("Menu", null);
		menu.scrollView = Add<ScrollView>("Scroll", menu);
		// Program passes 1, 300 and 1000: a vertical view whose ScrollToPos clamps to between -700
		// and 0.
		menu.scrollView.Dimension = dimension;
		menu.scrollView.DesignSize = new Vector2(size, size);
		menu.scrollView.ContentSize = contentSize;
		menu.clippingPanel = Add<FadeClippingPanel>("Clipping", menu);
		menu.arrowLeft = Add<SpriteBase>("ArrowLeft", menu);
		menu.arrowRight = Add<SpriteBase>("ArrowRight", menu);
		menu.arrowTop = Add<SpriteBase>("ArrowTop", menu);
		menu.arrowBottom = Add<SpriteBase>("ArrowBottom", menu);
		menu.btnLeft = Add<Button>("BtnLeft", menu);
		menu.btnRight = Add<Button>("BtnRight", menu);
		menu.btnTop = Add<Button>("BtnTop", menu);
		menu.btnBottom = Add<Button>("BtnBottom", menu);
		return Start(menu);
	}

	public static ShareView ShareView(float safeZoneHeight)
	{
		var view = Add<ShareView>("Share", null);
		var safeZone = Add<Control>("SafeZone", view);
		// The safe zone is 360 design units wide, and its height is the caller's (120 in Program).
		safeZone.DesignSize = new Vector2(360, safeZoneHeight);
		Serialize(view, "_safeZoneControl", safeZone);
		view.btnShare = Add<Button>("Share", view);
		view.btnFBShare = Add<Button>("FBShare", view);
		// FBShare alone gets a design size of 200 by 48.
		view.btnFBShare.DesignSize = new Vector2(200, 48);
		view.btnCancel = Add<Button>("Cancel", view);
		// Cancel holds two texts named normal and pressed.
		Add<SpriteText>("normal", view.btnCancel);
		Add<SpriteText>("pressed", view.btnCancel);
		// A CheckBox, so a tap flips its state before the click event.
		view.btn360 = Add<CheckBox>("360", view);
		view.shareCaption = Add<SpriteText>("Caption", view);
		return Start(view);
	}
}
