/*
 * Handles trigger hits in two ways, chosen by this GameObject's name: "collider" reacts to the
 * cutter touching tree1, tree2 or tree3, and "truckcollider" stacks objects tagged "wood" onto the
 * truck. On a tree hit it freezes the cutter and the tree, plays the "wp" particle system at that
 * tree, hides the arrows, counts the hit in a static counter and calls go four seconds later. go
 * tweens each cut tree whose counter equals 1 off to the side, then calls cutting on the
 * TreeCutting component.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionScript : MonoBehaviour {
	/// <summary>
	/// These counters are static, so every CollisionScript instance shares them, and each
	/// instance's Start sets them back to zero.
	/// </summary>
	public static int counter;
	public static int counter1;
	public static int counter2;
	public static int counter3;
	public static int counter4;
	public static int counter5;
	public bool ff1;
	/// <summary>
	/// Extra height for the next stacked wood piece. It is kept per instance and grows by 0.4 on
	/// each wood hit.
	/// </summary>
	public float yforwoods;
	
	
	void Start () {
		counter=0;
		counter1 = 0;
		counter2 = 0;
		counter3 = 0; 
		counter4 = 0;
		counter5 = 0;
		ff1 = true;
		yforwoods = 0f;
		
	}
	
	
	void OnTriggerEnter(Collider other){
		// The GameObject's name picks the behaviour, so renaming the object in the scene turns
		// this branch off.
		if (gameObject.name == "collider"){
		Debug.Log ("aaa");
			if (other.gameObject.name == ("tree1")){
				
				GameObject.Find ("wp").transform.localPosition=new Vector2(2.99f,-1.38f);
				GameObject.Find ("wp").GetComponent<ParticleSystem>().Play();
				iTween.Pause (GameObject.Find ("wcutter"));
				counter1 = counter1 + 1;
				Debug.Log ("comeMachine1 value" + counter1);
				
				// Removing the drag script and the cutter's BoxCollider stops further dragging and
				// further trigger hits. Disabling the tree's collider keeps the same tree from
				// firing again.
				Destroy(GameObject.Find("wcutter").GetComponent<TreeCuttingDrag >());
				Destroy (GameObject.Find ("wcutter").GetComponent<BoxCollider> ());
				GameObject.Find ("tree1").GetComponent<BoxCollider>().enabled=false;
				
				GameObject.Find ("Arrow1").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
				GameObject.Find("wcutter").transform.localRotation= Quaternion.Euler(0, 0,-54.14f);
				GameObject.Find ("wcutter").transform.localPosition=new Vector2(2.928398f,-1.31526f);
				
				other.gameObject.GetComponent<tk2dSprite>().SortingOrder=1;
				iTween.Stop(other.gameObject);
				// Hides Arrow1 to Arrow3 by setting their alpha to 0.
				for (int z1=1;z1<=3;z1++){
					GameObject.Find ("Arrow"+z1).GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
				}
				// Invoke looks up go by its name as a string, so renaming go would break this call
				// without a compile error.
				Invoke ("go",4);
				
			}
			
			
			if (other.gameObject.name == ("tree2")){
				GameObject.Find ("wp").transform.localPosition=new Vector2(-0.28f,0.22f);
				GameObject.Find ("wp").GetComponent<ParticleSystem>().Play();
				iTween.Pause (GameObject.Find ("wcutter"));
				Debug.Log ("vvv22");
				counter2 = counter2 + 1;
				Debug.Log ("comeMachine2 value" + counter2);
				Destroy(GameObject.Find("wcutter").GetComponent<TreeCuttingDrag >());
				Destroy (GameObject.Find ("wcutter").GetComponent<BoxCollider> ());
				GameObject.Find ("tree2").GetComponent<BoxCollider>().enabled=false;
				
				GameObject.Find ("Arrow2").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
				GameObject.Find("wcutter").transform.localRotation= Quaternion.Euler(0, 0,-54.14f);
				GameObject.Find ("wcutter").transform.localPosition=new Vector2(-0.4143356f,0.1216817f);
				
				other.gameObject.GetComponent<tk2dSprite>().SortingOrder=1;
				iTween.Stop(other.gameObject);
				for (int z2=1;z2<=3;z2++){
					GameObject.Find ("Arrow"+z2).GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
				}
				Invoke ("go",4);
				
			}
		
			// The else below belongs only to this tree3 check, so "elseee" is also logged when
			// tree1 or tree2 is hit.
			if (other.gameObject.name == ("tree3")){
				Debug.Log ("vvv22");
				GameObject.Find ("wp").transform.localPosition=new Vector2(-3.17f,-1.27f);
				GameObject.Find ("wp").GetComponent<ParticleSystem>().Play();
				iTween.Pause (GameObject.Find ("wcutter"));
				counter3 = counter3 + 1;
				Debug.Log ("comeMachine3 value" + counter3);
				
				Destroy(GameObject.Find("wcutter").GetComponent<TreeCuttingDrag >());
				Destroy (GameObject.Find ("wcutter").GetComponent<BoxCollider> ());
				GameObject.Find ("tree3").GetComponent<BoxCollider>().enabled=false;
				
				GameObject.Find ("Arrow3").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
				GameObject.Find("wcutter").transform.localRotation= Quaternion.Euler(0, 0,1.2f);
				GameObject.Find ("wcutter").transform.localPosition=new Vector2(-3.06356f,-1.691643f);
				
				other.gameObject.GetComponent<tk2dSprite>().SortingOrder=1;
				iTween.Stop(other.gameObject);
				for (int z3=1;z3<=3;z3++){
					GameObject.Find ("Arrow"+z3).GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
				}
				Invoke ("go",4);
			}
			else {
				Debug.Log ("elseee");
			}

			
			
			
		}
		
		if (gameObject.name == "truckcollider"){
			Debug.Log ("aaa");
			// Only objects tagged "wood" are handled; anything else that touches the truck
			// collider is ignored.
			if (other.tag == "wood") {
				// This is the same counter1 that tree1 hits increase, so hits from both branches
				// add to one total.
				counter1 = counter1 + 1;
				other.gameObject.GetComponent<tk2dSprite>().SortingOrder=1;
				Debug.Log ("wood value" + counter1);
				Destroy (other.GetComponent<TreeCuttingDrag > ());
				Destroy (other.GetComponent<BoxCollider> ());
				GameObject.Find ("Arrow").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
				other.transform.localPosition=new Vector2(-0.844331f,0.541214f);
				iTween.Stop(other.gameObject);
				// Each piece lands 0.4 higher than the one before. The first ends at y -0.2, the
				// second at 0.2 and the third at 0.6.
				yforwoods = yforwoods + 0.4f;
				Debug.Log (yforwoods);
				iTween.MoveTo(other.gameObject, iTween.Hash("x", -2f,"y",-0.6f + yforwoods,"time",1.2f,"islocal",true,"easetype", iTween.EaseType.linear));
				// The truck starts only when the shared total is exactly 3.
				if (counter1 == 3) {
					Debug.Log ("3counter");
					GameObject.Find ("LoadTrees").GetComponent<LoadTrees> ().startTruck ();
				}
				// Parenting the wood to the truck makes it move along with the truck.
				other.gameObject.transform.parent = GameObject.Find ("truck").transform;
				
			} 
		}
	}
	
	void go(){		
		// All three checks run on every call. A tree whose counter is still 1 from an earlier hit
		// gets its tween started again, with the same end position.
		if (counter1 == 1){
			GameObject.Find ("Arrow1").gameObject.transform.localPosition=new Vector2(10,-1.414f);
			iTween.RotateTo(GameObject.Find("ctree1"),iTween.Hash("z",-20.01f,"time",3f,"delay",2f,"islocal",true,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("ctree1"),iTween.Hash("x",6.22f,"y",0.6321f,"time",3f,"delay",2f,"islocal",true,"easetype",iTween.EaseType.linear));
		}
		if (counter2 == 1){
			GameObject.Find ("Arrow2").gameObject.transform.localPosition=new Vector2(10,-1.414f);
			iTween.RotateTo(GameObject.Find("ctree2"),iTween.Hash("z",-20.01f,"time",3f,"delay",2f,"islocal",true,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("ctree2"),iTween.Hash("x",6.22f,"y",0.6321f,"time",3f,"delay",2f,"islocal",true,"easetype",iTween.EaseType.linear));
		}
		if (counter3 == 1){
			GameObject.Find ("Arrow3").gameObject.transform.localPosition=new Vector2(10,-1.414f);
			iTween.RotateTo(GameObject.Find("ctree3"),iTween.Hash("z",13.83f,"time",3f,"delay",2f,"islocal",true,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("ctree3"),iTween.Hash("x",-6.11f,"y",0.6183881f,"time",3f,"delay",2f,"islocal",true,"easetype",iTween.EaseType.linear));
		}
		
		// After the tweens are set up, control goes to TreeCutting.cutting for the next step.
		GameObject.Find ("TreeCutting").GetComponent<TreeCutting>().cutting();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
