/*
 * Resets the level-1 saw after each cut and ends the level: Start records the saw's local
 * position, cutting stops the saw's tweens, sound and animation and puts it back unturned at that
 * spot, and once all three CollisionScript counters read 1 the next button slides in, whose tap
 * loads level 2.
 */
using UnityEngine;

public class TreeCutting : MonoBehaviour {
	public Vector3 wcutter_position;

	// Use this for initialization
	void Start ()
	{
		wcutter_position = GameObject.Find("wcutter").transform.localPosition;
	}

	// CollisionScript.go calls this after each cut: the saw comes back to be dragged to the next tree.
	public void cutting ()
	{
		Debug.Log ("cutting");
		iTween.Stop (GameObject.Find("wcutter"));
		GameObject.Find("wcutter").GetComponent<AudioSource>().Stop();
		GameObject.Find("wcutter").GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject.Find("wcutter").transform.localPosition = wcutter_position;
		GameObject.Find("wcutter").transform.localRotation = Quaternion.Euler(0, 0, 0);
		// A fresh collider and drag script let the saw be dragged and hit a tree again.
		GameObject.Find("wcutter").AddComponent<BoxCollider>();
		GameObject.Find("wcutter").AddComponent<TreeCuttingDrag>();

		if (CollisionScript.counter1 == 1 && CollisionScript.counter2 == 1 && CollisionScript.counter3 == 1)
		{
			Debug.Log ("end");
			iTween.MoveTo(GameObject.Find("nextbtn"), iTween.Hash("x", 3.87f, "y", 0.46f, "time", 0.5f, "delay", 0.6f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
		}
	}

	void tab_OnNextForLevel2 ()
	{
		Debug.Log ("tab_OnNextForLevel2");
		Application.LoadLevel (2);
	}
}
