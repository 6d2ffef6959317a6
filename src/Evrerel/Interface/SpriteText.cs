using UnityEngine;

namespace Evrerel.Interface
{
/// <summary>
/// A text sprite; a character advances half the font size and a line is 1.2 font sizes high.
/// </summary>
public class SpriteText : SpriteBase
{
	public string styleKey;

	[SerializeField]
	private float fontSize = 16;
	private string text = "";
	private float expectedWidth;

	public string Text
	{
		get
		{
			return text;
		}
		set
		{
			text = value;
			Wrap();
		}
	}

	public float FontSize
	{
		get
		{
			return fontSize;
		}
		set
		{
			fontSize = value;
			Wrap();
		}
	}

	/// <summary>
	/// Wraps the text at word breaks to w; DesignSize becomes w by the lines' height.
	/// </summary>
	public void SetExpectedWidth(float w)
	{
		expectedWidth = w;
		Wrap();
	}

	public void Layout(Control control)
	{
		SetExpectedWidth(control.DesignSize.x);
	}

	private void Wrap()
	{
		float advance = fontSize / 2;
		float widest = 0;
		int lines = 0;
		foreach (string paragraph in text.Split('\n'))
		{
			float line = 0;
			lines++;
			foreach (string word in paragraph.Split(' '))
			{
				float add = (line > 0 ? advance : 0) + word.Length * advance;
				if (expectedWidth > 0 && line > 0 && line + add > expectedWidth)
				{
					lines++;
					line = word.Length * advance;
				}
				else
					line += add;
				widest = Mathf.Max(widest, line);
			}
		}
		DesignSize = new Vector2(expectedWidth > 0 ? expectedWidth : widest, lines * fontSize * 1.2f);
	}
}
}
