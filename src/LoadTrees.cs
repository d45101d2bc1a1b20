using UnityEngine;

public class LoadTrees : MonoBehaviour {

	// TreeCuttingDrag calls this when a log is pressed, then bounces the arrow.
	public void downArrow (float x, float y)
	{
		GameObject.Find("Arrow").transform.localPosition = new Vector2(x, y);
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
	}

	// CollisionScript calls this with the third log; the loaded logs are the truck's children.
	public void startTruck ()
	{
		Debug.Log ("startTruck");
		iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", 12f, "time", 2f, "delay", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "truckGone", "oncompletetarget", this.gameObject));
	}

	void truckGone ()
	{
		iTween.MoveTo(GameObject.Find("nextbtn"), iTween.Hash("x", 3.87f, "y", 0.46f, "time", 0.5f, "delay", 0.6f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
	}

	void tab_OnNextForLevel3 ()
	{
		Debug.Log ("tab_OnNextForLevel3");
		Application.LoadLevel (3);
	}
}
