using System;
using UnityEngine;
using Evrerel.MathLib;

namespace Evrerel.Interface
{
public class ScrollView : Control
{
	// 0 horizontal, 1 vertical.
	public int Dimension = 1;
	public float ContentSize;
	public float scrollSpeed = 2000;

	private float targetDisplacement;

	public float Size
	{
		get
		{
			return Dimension == 0 ? DesignSize.x : DesignSize.y;
		}
	}

	/// <summary>
	/// 0 at the start, negative toward the end.
	/// </summary>
	public float Displacement { get; private set; }

	// The last argument asks for the renderer's bounce at the ends, which is not rebuilt.
	public void ScrollToPos(float pos, bool animated, bool bounce)
	{
		targetDisplacement = Math.Clamp(-pos, Math.Min(0, Size - ContentSize), 0);
		if (!animated)
			Displacement = targetDisplacement;
	}

	void Update()
	{
		float displacement = Displacement;
		MathEx.go_to(ref displacement, targetDisplacement, Time.deltaTime * scrollSpeed);
		Displacement = displacement;
	}
}
}
