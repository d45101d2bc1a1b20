/*
 * Handles dragging a sprite with the mouse through Unity's OnMouseDown, OnMouseDrag and OnMouseUp
 * callbacks. Behaviour branches on the object's name and the loaded scene index (2, 4 or 5):
 * pressing shows hint sprites, sounds and a higher sorting order. In scenes 4 and 5, dragging
 * snaps the object when it reaches its target, then removes its own drag component and collider.
 * Releasing returns the object to the local position captured in Start and hides the hints. Each
 * callback ends by raising its matching event.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class TreeCuttingDrag : MonoBehaviour {
	
	/// <summary>
	/// Not assigned here, so its z of 0 is the depth passed to ScreenToWorldPoint on press and
	/// drag.
	/// </summary>
	Vector3 screenPoint;
	/// <summary>
	/// Object position minus the cursor's world point at press time, added back during drag so the
	/// grab point stays under the cursor. Example: object at (1,2) and cursor at (0.5,2) give
	/// (0.5,0); moving the cursor to (1.5,1) puts the object at (2,1).
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// Captured in Start; OnMouseUp restores it, so an object released without snapping goes back
	/// to where it began.
	/// </summary>
	public  Vector3 my_position;
	/// <summary>
	/// Static, so shared by all instances; set true when "wcutter" is pressed and not reset in this
	/// class.
	/// </summary>
	public static bool f1 = false,f2;
	public Vector3 vec1;
	public int a,b,c;
	
	
	/// <summary>
	/// The three events are raised last in their callbacks, after the scene-specific handling, and
	/// are null-checked because they may have no subscribers.
	/// </summary>
	public event Action ActionDownEvent;
	
	public event Action ActionMoveEvent;
	
	public event Action ActionUpEvent;
	
		
	// Use this for initialization
	void Start () 
	{
		my_position = this.transform.localPosition; 
	}
	
	void OnMouseDown()
	{
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		if(this.transform.name == "wcutter")
		{
			GameObject.Find("wcutter").GetComponent<AudioSource>().Play();
			f1 = true;
			gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
			// A 0.1 s ping-pong rotation to z -57 makes the cutter swing back and forth while
			// held.
			iTween.RotateTo(GameObject.Find("wcutter"), iTween.Hash("z",-57f,"time",0.1f,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
			iTween.Resume(gameObject);
			GameObject.Find("wcutter").gameObject.GetComponent<tk2dSprite>().SortingOrder = 99;
			GameObject.Find("wcutter").GetComponent<tk2dSpriteAnimator>().Play("wcutteranimation");
			// Shows Arrow1 to Arrow3 by setting alpha to 1; OnMouseUp sets it back to 0.
			for(int i=1; i<=3; i++)
			{
				GameObject.Find("Arrow"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			}
		}
		if(Application.loadedLevel == 2 && gameObject.tag == "wood")
		{
			gameObject.GetComponent<tk2dSprite>().SortingOrder = 60;
			GameObject.Find("LoadTrees").GetComponent<LoadTrees>().downArrow(-0.7134141f,1.116648f);
			iTween.MoveTo(GameObject.Find("Arrow"),iTween.Hash("x", -0.839687f, "y", 0.6837124f, "time", 1.5f,"delay",0.5f, "easetype", iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
		}
		if(Application.loadedLevel == 4)
		{
			// Matches this object's name against wood1..wood13 to find index i, so its paired
			// "ws"+i shadow is shown at half alpha and its tweens are paused until release.
			for(int i = 1; i<=13; i++)
			{
				if(this.transform.name == "wood"+i)
				{
					GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
					GameObject.Find("ws"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f);
					GameObject.Find("wood"+i).GetComponent<tk2dSprite>().SortingOrder = 60;
					iTween.Pause(GameObject.Find("wood"+i));
				}
			}
		}
		if(Application.loadedLevel == 5)
		{
			if(this.transform.name == "tape")
			{
				GameObject.Find("HouseBuild").GetComponent<HouseBuild>().downArrow(0.2649355f,-0.8318182f);
				GameObject.Find("tape").GetComponent<tk2dSprite>().SortingOrder = 60;
			}
			if(this.transform.name == "pencil")
			{
				GameObject.Find("HouseBuild").GetComponent<HouseBuild>().downArrow(0.2649355f,-0.8318182f);
				GameObject.Find("pencil").GetComponent<tk2dSprite>().SortingOrder = 60;
			}
			if(this.transform.name == "grinder")
			{
				GameObject.Find("grinder").GetComponent<AudioSource>().Play();
				GameObject.Find("HouseBuild").GetComponent<HouseBuild>().downArrow(0.2649355f,-0.8318182f);
				iTween.RotateTo(GameObject.Find("grinder1"), iTween.Hash("z", 5f, "time", 0.1f, "easetype", iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
				GameObject.Find("grinder").GetComponent<tk2dSprite>().SortingOrder = 40;
			}
			// Same pairing for item1..item10 with itemshadow1..itemshadow10.
			for(int i=1; i<=10; i++)
			{
				if(this.transform.name == "item"+i)
				{
					GameObject.Find("itemshadow"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f);
					GameObject.Find("item"+i).GetComponent<tk2dSprite>().SortingOrder = 60;
				}
			}
		}
		if (ActionDownEvent != null) {
			ActionDownEvent();
		}
		
	}
	
	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// z is forced to 0 so the sprite stays on the 2D plane.
		gameObject.transform.position = new Vector3(curPosition.x,curPosition.y , 0);
		
		if(Application.loadedLevel == 4)
		{
			for(int i = 1; i<=13; i++)
			{
				if(this.transform.name == "wood"+i)
				{
					// The four strict tests form an open box extending 0.1 on each side of the
					// shadow. Example: shadow at (1,1): a wood at (1.05,0.95) snaps, but one at
					// (1.1,1) does not.
					if(this.gameObject.transform.position.x > GameObject.Find("ws"+i).transform.position.x - 0.1f)
					{
						if(this.gameObject.transform.position.y > GameObject.Find("ws"+i).transform.position.y - 0.1f)
						{
							if(this.gameObject.transform.position.x < GameObject.Find("ws"+i).transform.position.x + 0.1f)
							{
								if(this.gameObject.transform.position.y < GameObject.Find("ws"+i).transform.position.y + 0.1f)
								{
									GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
									iTween.Stop(gameObject);
									// On snap, the dragged sprite turns transparent and the shadow
									// fully opaque, and sorting order drops to 1.
									GameObject.Find("wood"+i).transform.localScale = new Vector3(1f,1f,1f);
									DestroyDrag();
									this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 1;
									GameObject.Find("wood"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
									GameObject.Find("ws"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
									// Counts snaps in WoodFitting.c; once the incremented count
									// exceeds 12, comeNextItem is no longer called.
									WoodFitting.c++;
									Debug.Log("c vakue"+WoodFitting.c);
									if(WoodFitting.c <= 12)
									{
										GameObject.Find("WoodFitting").GetComponent<WoodFitting>().comeNextItem();
									}
									else
									{
										Debug.Log("eeee");
									}
								}
							}
						}
					}
				}
			}
		}
		if(Application.loadedLevel == 5)
		{
			if(this.transform.name == "tape" || this.transform.name == "pencil" || this.transform.name == "grinder")
			{
				// Tape, pencil and grinder snap anywhere inside the fixed rectangle x in (-1.51,
				// 1.59), y in (-2.99, -0.11), but only while HouseBuild.flag is true. DestroyDrag
				// clears that flag, so no other tool snaps until it is true again.
				if(this.gameObject.transform.position.x > -1.51f)
				{
					if(this.gameObject.transform.position.y > -2.990f)
					{
						if(this.gameObject.transform.position.x < 1.59f)
						{
							if(this.gameObject.transform.position.y < -0.11f)
							{
								if(HouseBuild.flag == true)
								{
									DestroyDrag();
									GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
									if(this.transform.name == "tape")
									{
										// Tape and pencil are set to fixed local positions; the
										// grinder stays where dropped and plays the "wcp"
										// particles.
										this.gameObject.transform.localPosition = new Vector2(-0.7216359f,-0.7214956f);
										GameObject.Find("tape").GetComponent<tk2dSpriteAnimator>().Play("tapeanimation");
										GameObject.Find("HouseBuild").GetComponent<HouseBuild>().comeInside(this.gameObject);
									}
									if(this.transform.name == "pencil")
									{
										this.gameObject.transform.localPosition = new Vector2(0.653551f,-1.223325f);
										GameObject.Find("HouseBuild").GetComponent<HouseBuild>().comeInside(this.gameObject);
									}
									if(this.transform.name == "grinder")
									{
										GameObject.Find("wcp").GetComponent<ParticleSystem>().Play();
										GameObject.Find("HouseBuild").GetComponent<HouseBuild>().comeInside(this.gameObject);
									}
								}
							}
						}
					}
				}
			}
			for(int i=1; i<=10; i++)
			{
				if(this.transform.name == "item"+i)
				{
					Debug.Log("ddsdwd");
					if(this.gameObject.transform.position.x > GameObject.Find("itemshadow"+i).transform.position.x - 0.1f)
					{
						if(this.gameObject.transform.position.y > GameObject.Find("itemshadow"+i).transform.position.y - 0.1f)
						{
							if(this.gameObject.transform.position.x < GameObject.Find("itemshadow"+i).transform.position.x + 0.1f)
							{
								if(this.gameObject.transform.position.y < GameObject.Find("itemshadow"+i).transform.position.y + 0.1f)
								{
									iTween.Stop(gameObject);
									DestroyDrag();
									this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 1;
									GameObject.Find("item"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
									GameObject.Find("itemshadow"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
									GameObject.Find("HouseBuild").GetComponent<HouseBuild>().comeNextItem();
								}
							}
						}
					}
				}
			}
		}
		
		if (ActionMoveEvent != null) {
			ActionMoveEvent();
		}
		
	}
	
	/// <summary>
	/// Unity defers Destroy to the end of the frame, so the rest of the current OnMouseDrag still
	/// runs, including ActionMoveEvent. Without the collider the object gets no further mouse
	/// callbacks.
	/// </summary>
	void DestroyDrag()
	{
		Destroy(this.gameObject.GetComponent<TreeCuttingDrag>());
		Destroy(this.gameObject.GetComponent<BoxCollider>());
		HouseBuild.flag = false;
		HouseBuild.flag1 = false;
	}
	
	void OnMouseUp()
	{
		Cursor.visible = true;
		// Undoes the drag unless the object snapped.
		gameObject.transform.localPosition = my_position;
		
		if(this.transform.name == "wcutter")
		{
			GameObject.Find("wcutter").GetComponent<AudioSource>().Stop();
			GameObject.Find("wcutter").GetComponent<tk2dSpriteAnimator>().Stop();
			for(int i=1; i<=3; i++)
			{
				GameObject.Find("Arrow"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
			}
		}
		if(Application.loadedLevel == 2 && gameObject.tag == "wood" )
		{
			
			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
			iTween.Pause(gameObject);
		}
		if(Application.loadedLevel == 4)
		{
			for(int i=1; i<=13; i++)
			{
				if(this.transform.name == "wood"+i)
				{
					// Resumes the tweens paused on press and hides the shadow again.
					iTween.Resume(GameObject.Find("wood"+i));
					GameObject.Find("ws"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
				}
			}
		}
		if(Application.loadedLevel == 5)
		{
			if(this.transform.name == "tape")
			{
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
			}
			if(this.transform.name == "pencil")
			{
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
			}
			if(this.transform.name == "grinder")
			{
				GameObject.Find("grinder").GetComponent<AudioSource>().Stop();
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
				iTween.Pause(gameObject);
			}
			for(int i=1; i<=10; i++)
			{
				if(this.transform.name == "item"+i)
				{
					GameObject.Find("itemshadow"+i).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
				}
			}
		}
		
		if (ActionUpEvent != null) {
			ActionUpEvent();
		}
	}
}
