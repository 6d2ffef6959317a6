/*
 * Base UI component with a design-unit size and borders, pixel rounding through the screen's dpi,
 * child lookup by name, and activation.
 */
using System;
using UnityEngine;

namespace Evrerel.Interface
{
public class Control : MonoBehaviour
{
	// Sizes and borders in design units.
	public Vector2 DesignSize;
	public Vector2 BorderMin;
	public Vector2 BorderMax;

	public virtual void Awake()
	{
	}

	public float PixelScale
	{
		get
		{
			return Utils.PixelScale(1);
		}
	}

	/// <summary>
	/// v (design units) rounded to whole pixels.
	/// </summary>
	public float WholePixel(float v)
	{
		// At 320 dpi, PixelScale is 2, so 10.3 units become round(20.6) = 21 pixels, which is 10.5
		// units.
		return (float) Math.Round(v * PixelScale) / PixelScale;
	}

	public T GetChild<T>(string name, bool recursive) where T : class
	{
		Transform child = FindChild(transform, name, recursive);
		// This gives null when no child has the name or the child lacks a T.
		return child == null ? null : child.GetComponent<T>();
	}

	private static Transform FindChild(Transform parent, string name, bool recursive)
	{
		Transform found = parent.Find(name);
		// Direct children are checked first, then each child's subtree in order, so the first
		// match found wins.
		for (int i = 0; recursive && found == null && i < parent.childCount; i++)
			found = FindChild(parent.GetChild(i), name, true);
		return found;
	}

	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
	}
}
}
