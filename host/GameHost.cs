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
		var ggs = new GameObject("iGUICode_ggs").AddComponent<iGUICode_ggs>(s => iGUICode_ggs.root2 = NewElement<iGUIRoot>("root2", s, null));
		World = obj.AddComponent<iGUICode_World>(w =>
		{
			w.g_nMax_Scene = 8;
			w.g_nMax_Car = XML_DB.g_lis_Car.Count;
			w.bgmMusic = bgm;
			BindElements(w);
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
			case "click": result = WithElement(w[1], e => e.click() ? "clicked " + e.variableName : e.variableName + " does not take a click: " + Describe(e)); break;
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
