namespace Evrerel.Interface
{
public class Button : Control
{
	public delegate void ButtonClickEvent(Button who);
	public event ButtonClickEvent OnButtonClick;

	// The host's tap.
	protected virtual void OnMouseUpAsButton()
	{
		if (OnButtonClick != null)
			OnButtonClick(this);
	}
}

public class CheckBox : Button
{
	private bool on;

	public void SetOn(bool value)
	{
		on = value;
	}

	public bool GetOn()
	{
		return on;
	}

	// A tap flips the box before the click event.
	protected override void OnMouseUpAsButton()
	{
		on = !on;
		base.OnMouseUpAsButton();
	}
}
}
