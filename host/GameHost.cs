// The start: Unity loads the scenes and calls the scripts; with no engine here, this does that
// part and no more. It registers each level with the objects its scene file holds, binds each
// script's public iGUI fields to new elements named after the field, sets the saved inspector
// values the code needs, and runs frames and a player's typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using iGUI;
using UnityEngine;

public static class GameHost
{
	public static iGUICode_World World;

	public static void RegisterScenes()
	{
		Loop.RegisterScene(1, BuildMenu);
		Loop.RegisterScene(2, () => BuildRace<iGUICode_Scence0>(0));
		Loop.RegisterScene(3, () => BuildRace<iGUICode_Scence1>(1));
		Loop.RegisterScene(4, () => BuildRace<iGUICode_Scence2>(2));
		Loop.RegisterScene(5, () => BuildRace<iGUICode_Scence3>(3));
		Loop.RegisterScene(6, () => BuildRace<iGUICode_Scence4>(4));
		Loop.RegisterScene(7, () => BuildRace<iGUICode_Scence5>(5));
		Loop.RegisterScene(8, () => BuildRace<iGUICode_Scence6>(6));
		Loop.RegisterScene(9, () => BuildRace<iGUICode_Scence7>(7));
	}

	// A new run of the program: statics start as a new process has them, then level 1 loads.
	public static void Start()
	{
		// A device's culture: the menu prints money with the currency format.
		CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-US");
		XML_DB.g_bLoad_Done = false;
		XML_DB.g_str_Lang = "ENG";
		XML_DB.g_b_req_lang_sel = false;
		iGUICode_World.g_nCarSel = 0;
		Time.timeScale = 1f;
		Loop.Errors.Clear();
		GameServer.Start();
		RegisterScenes();
		Loop.LoadNow(1);
	}

	// Level 1, the main menu: the data hub, the car models the menu shows, and the menu script.
	static void BuildMenu()
	{
		var obj = new GameObject("iGUICode_World");
		obj.AddComponent<XML_DB>();
		for (int i = 0; i < XML_DB.g_lis_Car.Count; i++)
		{
			var car = new GameObject("car" + i) { tag = XML_DB.g_lis_BaseValue_S[78].sValue + i };
			car.AddComponent<Renderer>();
			var skin = new GameObject("skin");
			skin.AddComponent<Renderer>();
			skin.AddComponent<carSkin>();
			skin.transform.parent = car.transform;
		}
		var bgm = obj.AddComponent<AudioSource>();
		// The rooms screen's root starts hidden until the menu shows it.
		var ggs = new GameObject("iGUICode_ggs").AddComponent<iGUICode_ggs>(s => (iGUICode_ggs.root2 = NewElement<iGUIRoot>("root2", s, null)).enabled = false);
		World = obj.AddComponent<iGUICode_World>(w =>
		{
			w.g_nMax_Scene = 8;
			w.g_nMax_Car = XML_DB.g_lis_Car.Count;
			w.bgmMusic = bgm;
			BindElements(w);
		});
	}

	// A race level (track t is level t+2): the track's way points SB_000… on a closed loop (a
	// circle run clockwise from above, heading along +x at SB_000) and the start positions Pos0…
	// behind SB_000, the car prefabs PreFab/<name> (inactive templates), Camera.main with
	// camfollow, gDat_Battle for the track, and the race script with its elements bound; the
	// elements that the scene file holds hidden start disabled.
	static void BuildRace<T>(int track) where T : MonoBehaviour, new()
	{
		const int points = 16;
		const float radius = 100f;
		for (int i = 0; i < points; i++)
		{
			float a = i * 2f * Mathf.PI / points;
			new GameObject("SB_" + i.ToString("000")).transform.position = new Vector3(radius * Mathf.Sin(a), 0f, radius * Mathf.Cos(a));
		}
		for (int i = 0; i < 6; i++)
		{
			var pos = new GameObject("Pos" + i) { tag = "Pos" + i };
			pos.transform.position = new Vector3(-10f - 6f * i, 0f, radius + (i % 2 == 0 ? -2f : 2f));
			pos.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		}
		foreach (var car in XML_DB.g_lis_Car)
		{
			var prefab = new GameObject(car.PreFabName) { activeSelf = false };
			prefab.AddComponent<Rigidbody>();
			prefab.AddComponent<JCtrl>();
			prefab.AddComponent<CarAI_CKIT>();
			Resources.Registered["PreFab/" + car.PreFabName] = prefab;
		}
		var cam = new GameObject("Main Camera");
		Camera.main = cam.AddComponent<Camera>();
		cam.AddComponent<camfollow>();
		new GameObject("gDat_Battle").AddComponent<gDat_Battle>(g => g.nSceneID = track);
		var obj = new GameObject(typeof(T).Name);
		obj.AddComponent<XML_DB>();
		var bgm = obj.AddComponent<AudioSource>();
		obj.AddComponent<T>(s =>
		{
			typeof(T).GetField("bgmMusic").SetValue(s, bgm);
			BindElements(s);
			foreach (var name in new[] { "container2", "container3", "container5", "container6", "image11", "image12", "image33", "image34", "image35", "button19", "progressBar2", "label22", "label23" })
				((iGUIElement)typeof(T).GetField(name).GetValue(s)).enabled = false;
		});
	}

	static T NewElement<T>(string name, MonoBehaviour script, iGUIContainer parent) where T : iGUIElement, new()
	{
		return (T)NewElement(typeof(T), name, script, parent);
	}

	static iGUIElement NewElement(Type type, string name, MonoBehaviour script, iGUIContainer parent)
	{
		var e = new GameObject(name).AddComponent<iGUIElement>(type, x => { x.variableName = name; x.clickCallbackTarget = script; });
		parent?.add(e);
		if (e is iGUIDropDownList list)
			for (int i = 0; i < 18; i++) list.options.Add(new iGUIDropDownListOption());
		return e;
	}

	// Every public iGUI field of the script gets an element named after it, under the script's root.
	public static void BindElements(MonoBehaviour script)
	{
		var fields = script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
			.Where(f => typeof(iGUIElement).IsAssignableFrom(f.FieldType)).ToList();
		var rootField = fields.First(f => f.FieldType == typeof(iGUIRoot));
		var root = NewElement<iGUIRoot>(rootField.Name, script, null);
		rootField.SetValue(rootField.IsStatic ? null : script, root);
		foreach (var f in fields.Where(f => f != rootField))
			f.SetValue(f.IsStatic ? null : script, NewElement(f.FieldType, f.Name, script, root));
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n && !Application.isQuitting; i++) Loop.Frame();
	}

	// The element of the current scene that a player means by its name.
	public static iGUIElement Find(string name)
	{
		foreach (var g in UnityEngine.Object.FindAll())
			foreach (var e in g.GetComponents<iGUIElement>())
				if (e.variableName == name) return e;
		return null;
	}

	public static string Describe(iGUIElement e)
	{
		var sb = new StringBuilder(e.variableName);
		sb.Append(e.isShown ? " shown" : e.enabled ? " enabled(hidden)" : " disabled");
		if (e.passive) sb.Append(" passive");
		if (!string.IsNullOrEmpty(e.label.text)) sb.Append(" text=\"" + e.label.text.Replace("\n", "\\n") + "\"");
		switch (e)
		{
			case iGUIProgressBar p: sb.Append(" value=" + p.value.ToString(CultureInfo.InvariantCulture)); break;
			case iGUITextfield t: sb.Append(" value=\"" + t.value + "\""); break;
			case iGUIDropDownList d: sb.Append(" selectedIndex=" + d.selectedIndex); break;
			case iGUIImage i when i.image != null: sb.Append(" image=" + i.image.name); break;
		}
		return sb.ToString();
	}

	// One typed command; returns what it prints.
	public static string Command(string line)
	{
		string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		int errors = Loop.Errors.Count;
		string result;
		switch (w[0])
		{
			case "frames": Frames(int.Parse(w[1])); result = "level " + Application.loadedLevel; break;
			// As in Unity, an exception in a click's handler is logged and the game goes on.
			case "click": try { result = WithElement(w[1], e => e.click() ? "clicked " + e.variableName : e.variableName + " does not take a click: " + Describe(e)); } catch (Exception ex) { Loop.Errors.Add(ex); result = "clicked " + w[1]; } break;
			case "select": result = WithElement(w[1], e => e is iGUIDropDownList d && d.select(int.Parse(w[2])) ? "selected " + w[2] : e.variableName + " does not take a choice: " + Describe(e)); break;
			case "type": result = WithElement(w[1], e => { ((iGUITextfield)e).value = w.Length > 2 ? w[2] : ""; return Describe(e); }); break;
			case "keydown": Input.Press(Enum.Parse<KeyCode>(w[1], true)); result = "key " + w[1] + " down"; break;
			case "keyup": Input.Release(Enum.Parse<KeyCode>(w[1], true)); result = "key " + w[1] + " up"; break;
			case "swipe": Gesture.Swipe(float.Parse(w[1], CultureInfo.InvariantCulture)); result = "swiped " + w[1]; break;
			case "show": result = string.Join("\n", line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(n => WithElement(n, Describe))); break;
			case "level": result = "level " + Application.loadedLevel; break;
			default: result = "commands: frames N, click NAME, keydown KEY, keyup KEY, type NAME TEXT, select NAME INDEX, swipe ANGLE, show NAME..., level, quit"; break;
		}
		for (int i = errors; i < Loop.Errors.Count; i++) result += "\nerror: " + Loop.Errors[i].GetType().Name + ": " + Loop.Errors[i].Message;
		return result;
	}

	static string WithElement(string name, Func<iGUIElement, string> act)
	{
		var e = Find(name);
		return e == null ? "no element " + name : act(e);
	}
}
