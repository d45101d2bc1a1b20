using UnityEngine;

public class WoodFitting : MonoBehaviour {
	// TreeCuttingDrag counts the fitted pieces here; static, so Start sets it back to 0.
	public static int c;
	public bool ended;

	// Use this for initialization
	void Start ()
	{
		c = 0;
		ended = false;
		comeNextItem ();
	}

	// Offers the next piece: it pulses until it is pressed, and the arrow shows over it.
	public void comeNextItem ()
	{
		GameObject.Find("Arrow").transform.position = GameObject.Find("wood"+(c+1)).transform.position;
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		iTween.ScaleTo(GameObject.Find("wood"+(c+1)), iTween.Hash("x", 1.1f, "y", 1.1f, "time", .5f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
	}

	// Update is called once per frame
	void Update ()
	{
		// TreeCuttingDrag calls comeNextItem no more after the thirteenth piece.
		if (c == 13 && ended == false)
		{
			ended = true;
			Debug.Log ("end");
			iTween.MoveTo(GameObject.Find("nextbtn"), iTween.Hash("x", 3.87f, "y", 0.46f, "time", 0.5f, "delay", 0.6f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
		}
	}

	void tab_OnNextForLevel5 ()
	{
		Debug.Log ("tab_OnNextForLevel5");
		Application.LoadLevel (5);
	}
}
