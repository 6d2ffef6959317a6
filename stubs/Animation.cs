// Stand-in for the Unity engine's Animation component (the host, not rebuilt): Play(name) plays that
// state and stops the other states of its layer; the host gives the clips with AddClip.
using System.Collections;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default,
		Loop
	}

	public class AnimationState
	{
		public string name;
		public bool enabled;
		public WrapMode wrapMode;
		public int layer;
	}

	public class Animation : Component, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		public void AddClip(string name) => states.Add(new AnimationState { name = name });

		public bool Play(string name)
		{
			AnimationState state = states.Find(s => s.name == name);
			if (state == null)
				return false;
			foreach (AnimationState other in states)
			{
				if (other.layer == state.layer)
					other.enabled = false;
			}
			state.enabled = true;
			return true;
		}

		public bool IsPlaying(string name) => states.Exists(s => s.name == name && s.enabled);

		public IEnumerator GetEnumerator() => states.GetEnumerator();
	}
}
