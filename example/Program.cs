// The start: a console program doing the host's part. It builds each level's scene, as the
// engine's scenes would hold it, and reads the player's commands, one a line, from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// LoadLevel's builder calls levels[level], so a level number is its index here; Do accepts
	/// only 0 to 5.
	/// </summary>
	static readonly Action[] levels = { Level0, Level1, Level2, Level3, Level4, Level5 };

	/// <summary>
	/// Runs before Main or the first Do call, so the builder is set before any level loads.
	/// </summary>
	static Program ()
	{
		Application.builder = level =>
		{
			Console.WriteLine("level " + level);
			levels[level]();
			// One frame of 1/30 s, so each new script's Start runs before the first command
			// reaches the level.
			Time.Step(Time.deltaTime);
		};
	}

	public static void Main ()
	{
		Application.LoadLevel(0);
		for (string line; (line = Console.ReadLine()) != null;) Do(line);
	}

	public static void Do (string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			if (word.Length == 0) return;
			// A word that is not a number, or a level outside 0 to 5, becomes a FormatException
			// and is reported as an unknown command; the loaded level stays as it was, as `level
			// 9` shows.
			if (word[0] == "level") Application.LoadLevel(int.Parse(word[1]) is int level && level >= 0 && level < levels.Length ? level : throw new FormatException());
			else if (word[0] == "wait") Time.Step(Number(word[1]));
			else if (!new[] { "down", "drag", "up", "tap", "hit", "show" }.Contains(word[0])) Console.WriteLine("unknown command: " + line);
			else if (GameObject.Find(word[1]) is not GameObject thing) Console.WriteLine("no such object: " + word[1]);
			else if (word[0] == "down" || word[0] == "drag")
			{
				// World units to screen pixels, the inverse of Camera.ScreenToWorldPoint: `down
				// wcutter 0 -3.2` puts the mouse at (512, 64).
				Input.mousePosition = new Vector2(Number(word[2]) * 100 + 512, Number(word[3]) * 100 + 384);
				thing.SendMessage(word[0] == "down" ? "OnMouseDown" : "OnMouseDrag");
			}
			else if (word[0] == "up") thing.SendMessage("OnMouseUp");
			else if (word[0] == "tap")
			{
				// A tap is a press then a release, with no drag and no time between; tk2dButton
				// acts on the release.
				thing.SendMessage("OnMouseDown");
				thing.SendMessage("OnMouseUp");
			}
			else if (word[0] == "show") Console.WriteLine(Show(thing));
			else if (GameObject.Find(word[2])?.GetComponent<Collider>() is Collider other) thing.SendMessage("OnTriggerEnter", other);
			else Console.WriteLine("no object with a collider: " + word[2]);
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			// Only parse errors and missing words land here, as with `wait x` or `hit wood1`;
			// other exceptions propagate.
			Console.WriteLine("unknown command: " + line);
		}
	}

	static float Number (string word) => float.Parse(word, CultureInfo.InvariantCulture);

	/// <summary>
	/// Adding 0.0 turns a negative zero positive, so -0.001 prints `0.00`, not `-0.00`.
	/// </summary>
	static string Rounded (float v) => (Math.Round(v, 2) + 0.0).ToString("0.00", CultureInfo.InvariantCulture);

	static string Bit (bool v) => v ? "1" : "0";

	/// <summary>
	/// One line of key=value pairs that tests split on spaces; the keys for sprite, sound,
	/// particles, animation and button appear only with that component, while drag and collider are
	/// always there. x and y are world positions, rot and scale local.
	/// </summary>
	static string Show (GameObject thing)
	{
		Transform at = thing.transform;
		string line = $"{thing.name} x={Rounded(at.position.x)} y={Rounded(at.position.y)} rot={Rounded(at.localRotation.eulerAngles.z)} scale={Rounded(at.localScale.x)}";
		if (thing.GetComponent<tk2dSprite>() is tk2dSprite sprite) line += $" alpha={Rounded(sprite.color.a)} order={sprite.SortingOrder}";
		if (thing.GetComponent<AudioSource>() is AudioSource sound) line += " sound=" + Bit(sound.isPlaying);
		if (thing.GetComponent<ParticleSystem>() is ParticleSystem particles) line += " particles=" + Bit(particles.isPlaying);
		if (thing.GetComponent<tk2dSpriteAnimator>() is tk2dSpriteAnimator anim) line += " anim=" + Bit(anim.Playing);
		if (thing.GetComponent<tk2dButton>() is tk2dButton button) line += " button=" + Bit(button.enabled);
		return line + " drag=" + Bit(thing.GetComponent<TreeCuttingDrag>() != null) + " collider=" + Bit(thing.GetComponent<BoxCollider>()?.enabled == true);
	}

	/// <summary>
	/// x and y are world coordinates; the new components' Start runs at the next Time step, not
	/// here.
	/// </summary>
	static GameObject Add (string name, float x, float y, params Type[] parts)
	{
		GameObject thing = new GameObject(name);
		thing.transform.position = new Vector2(x, y);
		foreach (Type part in parts) thing.AddComponent(part);
		return thing;
	}

	/// <summary>
	/// A collider, a sprite and a TreeCuttingDrag, then any extra types, in that order.
	/// </summary>
	static Type[] Draggable (params Type[] more) => new[] { typeof(BoxCollider), typeof(tk2dSprite), typeof(TreeCuttingDrag) }.Concat(more).ToArray();

	/// <summary>
	/// A sprite with alpha 0; downArrow shows such an arrow by setting alpha to 1.
	/// </summary>
	static void Hidden (string name, float x, float y) => Add(name, x, y, typeof(tk2dSprite)).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

	/// <summary>
	/// The parent must already exist; setting it keeps the world position, so Under("wcutter",
	/// "collider", 0, -3.2f) leaves the child at local (0, 0).
	/// </summary>
	static void Under (string parent, string name, float x, float y, params Type[] parts) => Add(name, x, y, parts).transform.parent = GameObject.Find(parent).transform;

	/// <summary>
	/// The target is looked up now, once, so it must be added before its button.
	/// </summary>
	static void Button (string name, float x, float y, string target, string message, params Type[] parts)
	{
		tk2dButton button = Add(name, x, y, parts.Append(typeof(tk2dButton)).ToArray()).GetComponent<tk2dButton>();
		button.targetObject = GameObject.Find(target);
		button.messageName = message;
	}

	static void Level0 ()
	{
		Add("MainMenu", 0, 0, typeof(MainMenu));
		Add("title", 1.23f, 7);
		Add("d", -2, -1.57f);
		Add("axe", -4, 1);
		Button("playbtn", 9, -1.38f, "MainMenu", "tab_OnPlay", typeof(SBE));
		Button("ratebtn", 9, -2.53f, "MainMenu", "tab_OnRate");
		Under("playbtn", "pb", 9, -1.38f);
		Under("ratebtn", "rb", 9, -2.53f);
	}

	static void Level1 ()
	{
		// Tree i stands at (x[i-1], y[i-1]); its ctree sits 2 above it and its arrow 0.8 above.
		float[] x = { 2.99f, -0.28f, -3.17f }, y = { -1.38f, 0.22f, -1.27f };
		Add("TreeCutting", 0, 0, typeof(TreeCutting));
		Add("wcutter", 0, -3.2f, Draggable(typeof(AudioSource), typeof(tk2dSpriteAnimator)));
		Under("wcutter", "collider", 0, -3.2f, typeof(CollisionScript), typeof(BoxCollider));
		for (int i = 1; i <= 3; i++)
		{
			Add("tree" + i, x[i - 1], y[i - 1], typeof(BoxCollider), typeof(tk2dSprite));
			Add("ctree" + i, x[i - 1], y[i - 1] + 2);
			Hidden("Arrow" + i, x[i - 1], y[i - 1] + 0.8f);
		}
		Add("wp", 0, 0, typeof(ParticleSystem));
		Button("nextbtn", 10, 0.46f, "TreeCutting", "tab_OnNextForLevel2");
	}

	static void Level2 ()
	{
		Add("LoadTrees", 0, 0, typeof(LoadTrees));
		for (int i = 1; i <= 3; i++) Add("wood" + i, 1.5f + i, -3.2f, Draggable()).tag = "wood";
		Add("truck", 0, 0);
		Add("truckcollider", -0.84f, 0.54f, typeof(CollisionScript), typeof(BoxCollider));
		Hidden("Arrow", -0.71f, 1.12f);
		Button("nextbtn", 10, 0.46f, "LoadTrees", "tab_OnNextForLevel3");
	}

	static void Level3 ()
	{
		Add("WoodCutting", 0, 0, typeof(WoodCutting));
		Button("men", 7, -0.82f, "WoodCutting", "tab_Cutting", typeof(tk2dSpriteAnimator));
		Add("text", -7.33f, 0.67f);
		Add("wood", -6.84f, -2.28f, typeof(tk2dSprite));
		Add("wp1", -0.87f, -2.32f, typeof(tk2dSprite));
		Add("wp2", -0.95f, -2, typeof(tk2dSprite));
		Add("pa3", -0.87f, -2, typeof(AudioSource), typeof(ParticleSystem));
		Add("pa4", -0.87f, -2, typeof(ParticleSystem));
		Add("par4", -5.84f, -3.29f);
		Button("nextbtn", 10, 0.46f, "WoodCutting", "tab_OnNextForLevel4");
	}

	static void Level4 ()
	{
		Add("WoodFitting", 0, 0, typeof(WoodFitting));
		for (int i = 1; i <= 13; i++)
		{
			// Piece i and its hidden shadow share x = 0.6i - 4.2: -3.6 for the first, 3.6 for the
			// thirteenth.
			Add("wood" + i, i * 0.6f - 4.2f, -3.2f, Draggable());
			Hidden("ws" + i, i * 0.6f - 4.2f, 1);
		}
		Hidden("Arrow", 0, 0);
		Button("nextbtn", 10, 0.46f, "WoodFitting", "tab_OnNextForLevel5");
	}

	static void Level5 ()
	{
		Add("HouseBuild", 0, 0, typeof(HouseBuild));
		Add("tape", -4.5f, 2, Draggable(typeof(tk2dSpriteAnimator)));
		Add("pencil", -4.5f, 1, Draggable());
		Add("grinder", -4.5f, 0, Draggable(typeof(AudioSource)));
		Under("grinder", "grinder1", -4.3f, 0);
		Add("wcp", 0, -1.5f, typeof(ParticleSystem));
		Hidden("Arrow", 0, 0);
		for (int i = 1; i <= 10; i++)
		{
			// Item i starts at (4.5, 3.5 - 0.6i) and its shadow at (0.5i - 2.75, 2.5): item1 at y
			// 2.9, shadow1 at x -2.25.
			Add("item" + i, 4.5f, 3.5f - i * 0.6f, Draggable());
			Hidden("itemshadow" + i, i * 0.5f - 2.75f, 2.5f);
		}
	}
}
