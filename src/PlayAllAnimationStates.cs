using UnityEngine;
// Animation testing script. Attach to a character to play all of its animation states at once.
public class PlayAllAnimationStates : MonoBehaviour {
	void Start () {
		//set up animation so that all states are playing at once
		//each gets a different layer so there is no intefirence between the states
		Animation anim = GetComponent<Animation>();
		int layer = 0;
		foreach(AnimationState state in anim)
		{
			state.enabled = true;
			state.wrapMode = WrapMode.Loop;
			// Each state gets its own layer (0, 1, 2...), so Play on one does not stop the others.
			state.layer = layer++;
			anim.Play(state.name);
		}
	}
	
	void Update () {
	}
}
