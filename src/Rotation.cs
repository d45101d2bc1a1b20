using UnityEngine;

public class Rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// PingPong turns the button to 5 degrees and back, taking 0.5 s each way, for as long as
		// the object exists.
		iTween.RotateTo(gameObject, iTween.Hash (
			"z", 5f,
			"time", .5f,
			"easetype", iTween.EaseType.linear,
			"loopType", iTween.LoopType.pingPong
		));
	
	}
}
