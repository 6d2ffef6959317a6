/*
 * Lays out one table row as two columns of text. Awake finds the LeftPart and RightPart children
 * by name, along with their texts and backgrounds, and must run before the other members use them.
 * SetExpectedWidth splits a width between the columns, and Height reports the taller text plus
 * rowDistance.
 */
using UnityEngine;

namespace Evrerel.Interface
{
public class TableRow : Control
{
	private SpriteText left;
	private SpriteText right;
	
	private Sprite9 leftBack;
	private Sprite9 rightBack;
	
	private Control leftPart;
	private Control rightPart;
	
    public float leftRatio;
	public float rowDistance = 0;
	
	public TableRow()
	{
	}

	public override void Awake( )
	{
		base.Awake();
		
		leftPart  = this.GetChild<Control>("LeftPart", false);
		left      = leftPart.GetChild<SpriteText>("Left", false);
	
		rightPart = this.GetChild<Control>("RightPart", false);
		right     = rightPart.GetChild<SpriteText>("Right", false);

		leftBack = leftPart.GetChild<Sprite9>("background", false);
		rightBack = rightPart.GetChild<Sprite9>("background", false);
	}
	
	public void SetExpectedWidth(float w)
	{
		// The left column gets leftRatio of w and the right column the remainder, both snapped
		// with WholePixel; with leftRatio 0.4 and w 300, if snapping leaves 120 for the left, the
		// right gets 180.
		int leftWholeWidth = (int) WholePixel(leftRatio  * w);
		int rightWholeWidth = (int) WholePixel(w - leftWholeWidth);
		int pixel = 1;
		// Each part's border takes the other column's width plus one pixel, and each text is given
		// its column width minus that pixel and its own borders.
		leftPart.BorderMax.x  = rightWholeWidth+pixel;
		rightPart.BorderMin.x = leftWholeWidth+pixel;

		left.SetExpectedWidth(leftWholeWidth-pixel - left.BorderMax.x - left.BorderMin.x);
		right.SetExpectedWidth(rightWholeWidth-pixel - right.BorderMax.x - right.BorderMin.x);
	}
	
	public void SetTexts(string s1, string s2)
	{
		left.Text = s1;
		right.Text = s2;
	}
	
	public float Height
	{
		get
		{
			return WholePixel(Mathf.Max(left.DesignSize.y, right.DesignSize.y) + rowDistance);
		}
	}
	
	public void Colorize(Color c)
	{
		leftBack.color = c;
		rightBack.color = c;
		// The backgrounds are recoloured first, then styles from Styles.Instance are reapplied to
		// the whole row hierarchy.
		UIUtils.ChangeStyleRecursively(this.transform, Styles.Instance.ColorByKey, Styles.Instance.FontSizeByKey);
	}
}
}
