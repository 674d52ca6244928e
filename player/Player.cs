using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. It loads "menu", then runs frames for each typed command and
/// prints the log lines that they produced.
/// </summary>
public class Player
{
	readonly Dictionary<string, Vector2> fingers = new Dictionary<string, Vector2>();

	public Player()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.LoadLevel("menu");
		Engine.Frame();
	}

	static void Main()
	{
		Player player = new Player();
		Console.Write(player.Output(0));
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Console.Write(player.Run(line));
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>A GUITexture's rect centre, else a point of the object's box that the camera's ray reaches first.</summary>
	static Vector2? Point(string name)
	{
		GameObject target = GameObject.Find(name);
		if (!target) return null;
		if (target.guiTexture) return target.guiTexture.GetScreenRect().center;
		Vector3 centre = target.transform.position, size = target.transform.localScale;
		foreach (float fx in new[] { 0f, -0.3f, 0.3f, -0.45f, 0.45f })
			foreach (float fy in new[] { 0f, -0.3f, 0.3f, -0.45f, 0.45f })
			{
				Vector3 screen = Camera.main.WorldToScreenPoint(centre + new Vector3(size.x * fx, size.y * fy, -size.z / 2));
				if (Physics.Raycast(Camera.main.ScreenPointToRay(screen), out RaycastHit hit) && hit.transform == target.transform) return screen;
			}
		return Camera.main.WorldToScreenPoint(centre);
	}

	/// <summary>The log lines from an index on, a run of equal lines once with its count.</summary>
	string Output(int from)
	{
		StringBuilder text = new StringBuilder();
		List<string> lines = Engine.log.Skip(from).ToList();
		for (int i = 0, run; i < lines.Count; i += run)
		{
			for (run = 1; i + run < lines.Count && lines[i + run] == lines[i]; run++) { }
			text.Append(lines[i]).Append(run > 1 ? $" (x{run})\n" : "\n");
		}
		return text.ToString();
	}

	/// <summary>Runs one command and gives what it printed.</summary>
	public string Run(string line)
	{
		int from = Engine.log.Count;
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		string rest = string.Join(" ", words.Skip(1));
		string extra = "";
		Vector2? at = words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			? new Vector2(x, Number(words[2])) : Point(rest);
		switch (command)
		{
			case "tap":
			case "press":
			case "move":
				if (at is null) return "no object " + rest + "\n";
				Input.mousePosition = at.Value;
				Input.mouseHeld = command != "move" || Input.mouseHeld;
				Frames(1);
				if (command == "tap") goto case "release";
				break;
			case "release":
				Input.mouseHeld = false;
				Frames(1);
				break;
			case "touch":
				if (at is null) return "no object " + rest + "\n";
				fingers[rest] = at.Value;
				goto case "untouch";
			case "untouch":
				if (command == "untouch") fingers.Remove(rest);
				Input.fingers.Clear();
				Input.fingers.AddRange(fingers.Values);
				Frames(1);
				break;
			case "key":
				Input.keys.Add(rest);
				Frames(1);
				break;
			case "wait":
				Frames((int)Math.Round(Number(rest) * 30));
				break;
			case "answer":
				if (MobileNativeDialog.open is null) return "no dialog is open\n";
				MobileNativeDialog.Answer(rest == "yes" ? MNDialogResult.YES : MNDialogResult.NO);
				break;
			case "screen":
				extra = Screen();
				break;
			case "state":
				extra = State();
				break;
			default:
				return "commands: tap NAME|X Y, press X Y, move X Y, release, touch NAME, untouch NAME, key NAME, wait SECONDS, answer yes|no, screen, state, quit\n";
		}
		return Output(from) + extra;
	}

	static string Screen()
	{
		StringBuilder text = new StringBuilder();
		foreach (string drawn in Engine.drawn) text.Append(drawn).Append('\n');
		foreach (GUITexture t in Engine.Live<GUITexture>()) text.Append("guitexture ").Append(t.name).Append(' ').Append(t.GetScreenRect()).Append('\n');
		return text.ToString();
	}

	static string State()
	{
		StringBuilder text = new StringBuilder();
		text.Append($"scene {Application.loadedLevelName}, time {Time.time:0.0} s, time scale {Time.timeScale}, volume {AudioListener.volume}\n");
		text.Append("prefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)) + "\n");
		JControlledCar car = JControlledCar.Instance;
		if (car)
		{
			float speed = Vector3.Dot(car.rigidbody.velocity, car.transform.forward);
			text.Append($"truck {car.name} at {car.transform.position} heading {car.transform.eulerAngles.y:0}, speed {speed:0.0} m/s, gear {car.CurrentGear}, rpm {car.MotorRPM:0}, drive {car.wheelDrive}, automatic {car.automatic}\n");
			text.Append($"view {JControlledCar.camview}, time left {newsmoothfollow.kktotalTime} s, paused {JControlledCar.ispaused}, reverse gear {!swipe1.swipegear}, park {swipe1.park}, steering {steering.angle:0}\n");
			if (GameObject.Find("Blast Prefab")) text.Append("blast\n");
			if (GameObject.Find("fallingston")) text.Append("stone falling\n");
			foreach (wpobstacle vehicle in Engine.Live<wpobstacle>()) text.Append($"obstacle vehicle {vehicle.name} at {vehicle.transform.position}, tyres spinning {wpobstacle.tyrestop}\n");
		}
		return text.ToString();
	}
}
