// The start: builds the scene the game expects (what the Unity player loads from its scene), runs
// frames through the Unity stand-in at a fixed step in game time and reads commands, one a line:
//   wait SECONDS | tap X Y | drag X1 Y1 X2 Y2 | click NAME | type NAME TEXT | key KEY | look
//   tool ToolId on|off | chassis on|off | part VehiclePartId on|off | device on|off
//   ble STATE | firmware VERSION | failupdate on|off | quit
// Screen coordinates are pixels from the bottom left of a 1920x1080 screen. `--testapp` starts the
// Bluetooth test app instead of the game. The input's end quits, as `quit` does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WorkbenchApi.Core;
using BleWorkbench = generalplus.com.blespeechplugin.Workbench;

public static class Program
{
	private const float _STEP = 1f / 30f;
	private static Camera _uiCamera;

	public static void Main(string[] pArgs)
	{
		Start(pArgs.Contains("--testapp"));
		bool vInteractive = !Console.IsInputRedirected;
		Queue<string> vLines = new Queue<string>();
		bool vEnded = false;
		if (vInteractive)
		{
			new System.Threading.Thread(() => {
				string vLine;
				while ((vLine = Console.ReadLine()) != null) lock (vLines) vLines.Enqueue(vLine);
				vEnded = true;
			}) { IsBackground = true }.Start();
		}
		while (!EngineHost.quitRequested)
		{
			string vLine = null;
			if (!vInteractive) { vLine = Console.ReadLine(); vEnded = vLine == null; }
			else lock (vLines) if (vLines.Count > 0) vLine = vLines.Dequeue();
			if (vLine != null) { if (!Run(vLine.Trim())) break; continue; }
			if (vEnded) break;
			// Interactive and idle: the game goes on in real time until the next command.
			Step();
			System.Threading.Thread.Sleep((int)(_STEP * 1000));
		}
		Quit();
	}

	/// <summary>The scene: roots, cameras, the Main and ApiManager objects.</summary>
	public static void Start(bool pTestApp)
	{
		Screen.width = 1920;
		Screen.height = 1080;
		new GameObject("RootContent");
		new GameObject("UIContent");
		_uiCamera = AddCamera("UICamera", true);
		AddCamera("MainCamera", true);
		AddCamera("MainCameraFront", true);
		AddCamera("PerspectiveCamera", false);
		GameObject vApi = new GameObject("ApiManager");
		ApiManager vManager = vApi.AddComponent<ApiManager>();
		GameObject vText = new GameObject("TextConnected");
		vText.transform.SetParent(vApi.transform);
		vManager.textConnected = vText.AddComponent<Text>();
		if (pTestApp) vManager.startTestApp = true;
		else new GameObject("Main").AddComponent<global::Main>();
		Step();
	}

	private static Camera AddCamera(string pName, bool pOrthographic)
	{
		Camera vCamera = new GameObject(pName).AddComponent<Camera>();
		vCamera.orthographic = pOrthographic;
		vCamera.transform.position = new Vector3(0, 0, -1000);
		return vCamera;
	}

	public static void Step() { EngineHost.Step(_STEP); }

	public static void Wait(float pSeconds)
	{
		for (float t = 0; t < pSeconds - 0.0001f; t += _STEP) Step();
	}

	public static void Quit()
	{
		EngineHost.SendMessageToAll("OnApplicationQuit");
	}

	/// <summary>Runs one command; false for quit.</summary>
	public static bool Run(string pLine)
	{
		string[] a = pLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) { Step(); return true; }
		Console.WriteLine("> " + pLine);
		try
		{
			switch (a[0])
			{
				case "quit": return false;
				case "wait": Wait(F(a[1])); break;
				case "tap": Tap(F(a[1]), F(a[2])); break;
				case "drag": Drag(F(a[1]), F(a[2]), F(a[3]), F(a[4])); break;
				case "click": Click(a[1]); break;
				case "type": TypeText(a[1], string.Join(" ", a, 2, a.Length - 2)); break;
				case "key":
					KeyCode vKey = (KeyCode)Enum.Parse(typeof(KeyCode), a[1], true);
					Input.SetKey(vKey, true); Step(); Input.SetKey(vKey, false); Step();
					break;
				case "look": Look(); break;
				case "tool": BleWorkbench.SetTool((ToolId)Enum.Parse(typeof(ToolId), a[1], true), a[2] == "on"); Step(); break;
				case "chassis": BleWorkbench.SetChassis(a[1] == "on"); Step(); break;
				case "part": BleWorkbench.SetPart((VehiclePartId)Enum.Parse(typeof(VehiclePartId), a[1], true), a[2] == "on"); Step(); break;
				case "device": BleWorkbench.SetPowered(a[1] == "on"); Step(); break;
				case "ble": BleWorkbench.bleState = int.Parse(a[1]); Step(); break;
				case "firmware": BleWorkbench.firmwareVersion = a[1]; Step(); break;
				case "failupdate": BleWorkbench.failNextUpdate = a[1] == "on"; Step(); break;
				default: Console.WriteLine("unknown command: " + a[0]); break;
			}
		}
		catch (IndexOutOfRangeException) { Console.WriteLine("missing argument: " + pLine); }
		catch (FormatException) { Console.WriteLine("bad argument: " + pLine); }
		catch (ArgumentException) { Console.WriteLine("bad argument: " + pLine); }
		return true;
	}

	private static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Tap(float x, float y)
	{
		Input.SetMousePosition(new Vector3(x, y, 0));
		Step();
		Input.SetMouseButton(0, true); Step();
		Input.SetMouseButton(0, false); Step();
	}

	public static void Drag(float x1, float y1, float x2, float y2)
	{
		Input.SetMousePosition(new Vector3(x1, y1, 0));
		Step();
		Input.SetMouseButton(0, true); Step();
		for (int i = 1; i <= 10; i++)
		{
			Input.SetMousePosition(new Vector3(x1 + (x2 - x1) * i / 10f, y1 + (y2 - y1) * i / 10f, 0));
			Step();
		}
		Input.SetMouseButton(0, false); Step();
	}

	/// <summary>Taps the centre of the visible object of that name (or Spine skin) that has a collider.</summary>
	public static void Click(string pName)
	{
		Collider vHit = EngineHost.AllGameObjects()
			.Where(o => o.activeInHierarchy && (o.name == pName || SkinOf(o) == pName))
			.Select(o => o.GetComponentInChildren<Collider>())
			.FirstOrDefault(c => c != null && c.enabled);
		if (vHit != null)
		{
			Vector3 p = _uiCamera.WorldToScreenPoint(vHit.bounds.center);
			Tap(p.x, p.y);
			return;
		}
		Button vButton = EngineHost.AllGameObjects().Where(o => o.activeInHierarchy && o.name == pName)
			.Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
		if (vButton != null) { vButton.onClick.Invoke(); Step(); return; }
		Console.WriteLine("nothing to click named " + pName);
	}

	/// <summary>Types the text into the visible input field of that name (uGUI InputField).</summary>
	public static void TypeText(string pName, string pText)
	{
		InputField vField = EngineHost.AllGameObjects().Where(o => o.activeInHierarchy && o.name == pName)
			.Select(o => o.GetComponent<InputField>()).FirstOrDefault(f => f != null);
		if (vField == null) { Console.WriteLine("nothing to type into named " + pName); return; }
		vField.text = pText;
		Step();
	}

	private static string SkinOf(GameObject o)
	{
		Spine.Unity.SkeletonAnimation vSkeleton = o.GetComponent<Spine.Unity.SkeletonAnimation>();
		Spine.Skin vSkin = vSkeleton == null || vSkeleton.skeleton == null ? null : vSkeleton.skeleton.Skin;
		return vSkin == null ? null : vSkin.Name;
	}

	/// <summary>Lists what is on screen: each active object with a sprite, skeleton, text or toggle.</summary>
	public static void Look()
	{
		foreach (GameObject o in EngineHost.AllGameObjects())
		{
			if (!o.activeInHierarchy) continue;
			string vWhat = null;
			Spine.Unity.SkeletonAnimation vSkeleton = o.GetComponent<Spine.Unity.SkeletonAnimation>();
			TMPro.TextMeshPro vTmp = o.GetComponent<TMPro.TextMeshPro>();
			Text vText = o.GetComponent<Text>();
			Toggle vToggle = o.GetComponent<Toggle>();
			if (vTmp != null) vWhat = "text \"" + vTmp.text + "\"";
			else if (vText != null && vText.enabled) vWhat = "text \"" + vText.text + "\"";
			else if (vSkeleton != null && vSkeleton.state != null)
			{
				Spine.TrackEntry vEntry = vSkeleton.state.GetCurrent(0);
				vWhat = "spine " + (vEntry != null ? vEntry.Animation.Name : "-");
				string vSkin = SkinOf(o);
				if (vSkin != null && vSkin != "default") vWhat += " skin " + vSkin;
			}
			else if (o.GetComponent<SpriteRenderer>() != null) vWhat = "sprite";
			else if (vToggle != null) vWhat = "toggle " + (vToggle.isOn ? "on" : "off");
			else if (o.GetComponent<ParticleSystem>() is ParticleSystem vParticles && vParticles.isPlaying) vWhat = "particles";
			Renderer vRenderer = o.GetComponent<Renderer>();
			if (vWhat == null || (vRenderer != null && !vRenderer.enabled)) continue;
			// Fully transparent sprites and texts are not seen.
			SpriteRenderer vSprite = o.GetComponent<SpriteRenderer>();
			if ((vTmp != null && vTmp.color.a <= 0) || (vTmp == null && vSprite != null && vSprite.color.a <= 0)) continue;
			Collider vCollider = o.GetComponent<Collider>();
			if (vCollider != null && vCollider.enabled) vWhat += " [tap]";
			Vector3 p = _uiCamera.WorldToScreenPoint(o.transform.position);
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0},{2:0}) {3}", o.name, p.x, p.y, vWhat));
		}
	}
}
