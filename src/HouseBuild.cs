using UnityEngine;

public class HouseBuild : MonoBehaviour {
	// A tool acts on the board only while flag is true; TreeCuttingDrag clears both after each use.
	public static bool flag, flag1;
	public int tools, items;

	// Use this for initialization
	void Start ()
	{
		flag = true;
		tools = 0;
		items = 0;
	}

	public void downArrow (float x, float y)
	{
		GameObject.Find("Arrow").transform.localPosition = new Vector2(x, y);
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
	}

	// TreeCuttingDrag calls this once a tool has acted on the board; after the third the items come.
	public void comeInside (GameObject tool)
	{
		Debug.Log ("comeInside " + tool.name);
		if (tool.name == "grinder")
		{
			GameObject.Find("grinder").GetComponent<AudioSource>().Stop();
			iTween.Stop(GameObject.Find("grinder1"));
		}
		flag = true;
		tools++;
		if (tools == 3)
		{
			comeNextItem ();
		}
	}

	// Brings in the next item; TreeCuttingDrag calls this when one has fitted its shadow.
	public void comeNextItem ()
	{
		items++;
		if (items <= 10)
		{
			iTween.ScaleTo(GameObject.Find("item"+items), iTween.Hash("x", 1.1f, "y", 1.1f, "time", .5f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
		}
		else
		{
			Debug.Log ("the house is complete");
		}
	}
}
