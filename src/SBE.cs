using UnityEngine;

public class SBE : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// PingPong scales between the starting size and 1.1, taking 0.5 s each way, for as long as
		// the object exists.
		iTween.ScaleTo(gameObject, iTween.Hash (
			"x", 1.1f,
			"y", 1.1f,
			"time",.5f,
			"easetype", iTween.EaseType.easeOutElastic,
			"loopType", iTween.LoopType.pingPong
		));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
