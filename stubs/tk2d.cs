// Stand-in for the 2D Toolkit (tk2d) plug-in, not the plug-in: a sprite's colour and sorting order,
// whether an animation plays, and a button that sends its message to its target. Nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
	public int SortingOrder;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	bool playing, paused;
	public bool Playing => playing && !paused;
	public void Play () => playing = true;
	public void Play (string clip) => playing = true;
	public void Stop () => playing = paused = false;
	public void Pause () => paused = true;
	public void Resume () => paused = false;
}

// The scene sets the target and the message.
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;

	void OnMouseUp ()
	{
		if (enabled) targetObject.SendMessage(messageName);
	}
}
