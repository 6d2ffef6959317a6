/*
 * Share panel that shows either btnShare or btnFBShare depending on the 360 checkbox. Both share
 * buttons call OnShareClick and the cancel button calls OnCancelClick. Start localizes the caption
 * and cancel labels. The panel height follows the safe-zone control: Awake adds the interface
 * safe-zone bottom inset, and every later frame adds that control's BorderMin.y instead.
 */
using System;
using UnityEngine;
using Evrerel.Interface;

public class ShareView : Control
{
	public Button btnShare;
	public Button btnFBShare;
	public Button btnCancel;
	public CheckBox btn360;
	public SpriteText shareCaption;
	[SerializeField]
	Control _safeZoneControl;
	bool _is360On = false;
	public bool Is360On
	{
		get
		{
			return _is360On;
		}
		set
		{
			btn360.SetOn(value);
			_is360On = value;
			UpdateState();
		}
	}
	
	public Action OnShareClick;
	public Action OnCancelClick;

	public override void Awake( )
	{
		base.Awake( );
		DesignSize.y = _safeZoneControl.DesignSize.y + Evrerel.SafeZones.GetInterfaceSafeZoneInsets().bottom / PixelScale;
	}
	
	// Use this for initialization
	void Start ()
	{
		btnShare.  OnButtonClick += delegate(Button who)
		{
			if (OnShareClick != null)
				OnShareClick();
		};
		btnCancel.  OnButtonClick += delegate(Button who)
		{
			if (OnCancelClick != null)
				OnCancelClick();
		};
		btnFBShare.OnButtonClick += delegate(Button who)
		{
			if (OnShareClick != null)
				OnShareClick();
		};
		btn360.OnButtonClick += delegate(Button who)
		{
			if (btn360.GetOn())
				Debug.Log("Make 360");
			else
				Debug.Log("Make picture");
		};

		shareCaption.Text = Localization.Localize("SHARE_TITLE_TAG");
		shareCaption.Layout(btnFBShare);
		// The normal and pressed label children get the same localized text, so the label does not
		// change when pressed.
		var cancelText = btnCancel.GetChild<SpriteText>("normal", false);
		var pressedCancelText = btnCancel.GetChild<SpriteText>("pressed", false);
		cancelText.Text = Localization.Localize("Cancel");
		pressedCancelText.Text = Localization.Localize("Cancel");
		UpdateState();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Polls the checkbox every frame and copies any change into Is360On, whose setter
		// refreshes which share button is active.
		if (btn360.GetOn() != Is360On)
		{
			Is360On = !Is360On;
			UpdateState();
		}
		DesignSize.y = _safeZoneControl.DesignSize.y + _safeZoneControl.BorderMin.y;
	}
	
	private void UpdateState()
	{
		btnShare.SetActive(!Is360On);
		btnFBShare.SetActive(Is360On);
	}
	
	public float VisibleSize
	{
		get
		{
			// Height including the bottom border, scaled by this control's PixelScale and divided
			// by Utils.PixelScale(1).
			return (BorderMin.y + DesignSize.y) * PixelScale / Utils.PixelScale(1);
		}
	}
}
