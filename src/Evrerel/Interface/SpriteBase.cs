/*
 * Sprite controls carrying a tint colour, opaque white unless set.
 */
using UnityEngine;

namespace Evrerel.Interface
{
public class SpriteBase : Control
{
	public Color color = new Color(1, 1, 1, 1);
}

public class Sprite9 : SpriteBase
{
}
}
