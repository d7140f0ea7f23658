// The host's part: starts takeTori at Title with the five scenes of Scenes.cs and runs frames on typed commands.
using System;
using System.Globalization;
using UnityEngine;

public class Player {
	/// <summary>
	/// Wait turns seconds into whole frames by rounding seconds / Step. For example, "wait 1" runs
	/// 30 frames and "wait 0.01" rounds 0.3 to 0 and runs none.
	/// </summary>
	public const float Step = 1f / 30;   // 1 フレームの長さ

	public Player (int width, int height, RuntimePlatform platform) {
		Screen.width = width;
		Screen.height = height;
		Application.platform = platform;
		Scenes.Register();
		Engine.Load("Title");
	}

	static void Main (string[] args) {
		Console.WriteLine("commands: tap NAME, wait SECONDS, key Escape|Home|Menu, pause, resume, quit, show");
		// Width and height are read only when at least two arguments are given, so a single
		// argument is ignored and gives 854x480. The platform needs a third argument.
		Player player = new Player(args.Length > 1 ? int.Parse(args[0]) : 854, args.Length > 1 ? int.Parse(args[1]) : 480,
		                           args.Length > 2 ? Enum.Parse<RuntimePlatform>(args[2]) : RuntimePlatform.Android);
		string line;
		while ((line = Console.ReadLine()) != null && player.Run(line)) { }
	}

	// false で終わり
	public bool Run (string line) {
		// Splitting into at most two parts keeps everything after the command as one argument, so
		// a name with spaces can still be tapped.
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		float seconds;
		KeyCode key;
		if (words[0] == "tap" && arg != "") {
			Tap(arg);
		} else if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			Wait(seconds);
		} else if (words[0] == "key" && Enum.TryParse(arg, out key)) {
			// The key is set for exactly one frame and then cleared, so Input.GetKey reports it
			// during that frame only.
			Input.key = key;
			Engine.Frame(Step);
			Input.key = null;
		} else if (line.Trim() == "pause" || line.Trim() == "resume") {
			// OnApplicationPause gets true for "pause" and false for "resume".
			Engine.Broadcast("OnApplicationPause", line.Trim() == "pause");
		} else if (line.Trim() == "quit") {
			Engine.Broadcast("OnApplicationQuit");
			// Returning false ends the read loop in Main.
			return false;
		} else if (line.Trim() == "show") {
			Show();
		} else if (line.Trim() != "") {
			Console.WriteLine("unknown command: " + line.Trim() + "; nothing done");
		}
		return true;
	}

	public void Wait (float seconds) {
		for (int n = (int)Math.Round(seconds / Step); n > 0; n--) Engine.Frame(Step);
	}

	// 押して、次のフレームで離す
	public void Tap (string name) {
		if (!Aim(name)) {
			Console.WriteLine("no " + name + " on screen; nothing pressed");
			return;
		}
		// The press and the release fall in two separate frames, and each flag is cleared after
		// its frame. GetMouseButtonDown and GetMouseButtonUp are therefore each true for one
		// frame.
		Input.mouseDown = true;
		Engine.Frame(Step);
		Input.mouseDown = false;
		Input.mouseUp = true;
		Engine.Frame(Step);
		Input.mouseUp = false;
	}

	// その名前のアクティブなもののうち、カメラに写る最初のものを指す
	public bool Aim (string name) {
		// Objects are tried in list order and cameras in list order for each one. The first camera
		// whose viewport holds the projected point wins. p.z > 0 requires the object to lie in
		// front of that camera. With rect (0, 0, 1, 1) on 854x480, x must fall in 0..854 and y in
		// 0..480.
		foreach (GameObject g in Engine.objects.FindAll(o => o.active && o.name == name)) {
			foreach (GameObject c in Engine.objects.FindAll(o => o.active && o.camera != null)) {
				Rect r = c.camera.rect;
				Vector3 p = c.camera.WorldToScreenPoint(g.transform.position);
				if (p.z > 0 && p.x >= r.x * Screen.width && p.x <= (r.x + r.width) * Screen.width
				    && p.y >= r.y * Screen.height && p.y <= (r.y + r.height) * Screen.height) {
					Input.mousePosition = p;
					return true;
				}
			}
		}
		return false;
	}

	public void Show () {
		Console.WriteLine("scene " + Engine.scene);
		foreach (GameObject g in Engine.objects) {
			Renderer r = g.renderer;
			if (r != null && r.isVisible) {
				// Textured renderers print the texture name. Others print the material name and
				// colour.
				Material m = r.material;
				Console.WriteLine("  " + g.name + " " + g.transform.position + ": "
				                  + (m.mainTexture != null ? m.mainTexture.name : m.name + " " + m.color));
			}
		}
	}
}
