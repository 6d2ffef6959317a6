using System;
using UnityEngine;

namespace Evrerel.Interface
{
public static class UIUtils
{
	/// <summary>
	/// Each SpriteText under root that has a style key takes that style's colour and font size.
	/// </summary>
	public static void ChangeStyleRecursively(Transform root, Func<string, Color> colorByKey, Func<string, float> fontSizeByKey)
	{
		SpriteText text = root.GetComponent<SpriteText>();
		if (text != null && !string.IsNullOrEmpty(text.styleKey))
		{
			text.color = colorByKey(text.styleKey);
			text.FontSize = fontSizeByKey(text.styleKey);
		}
		for (int i = 0; i < root.childCount; i++)
			ChangeStyleRecursively(root.GetChild(i), colorByKey, fontSizeByKey);
	}
}
}
