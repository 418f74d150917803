// Working replacement for Easy Save 2: values saved under "file?tag=name" paths really persist,
// one text file per file name under Application.persistentDataPath, one "tag<TAB>value" line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class ES2
{
	static void Split(string path, out string file, out string tag)
	{
		int q = path.IndexOf("?tag=", StringComparison.Ordinal);
		file = Path.Combine(Application.persistentDataPath, q < 0 ? path : path.Substring(0, q));
		tag = q < 0 ? "" : path.Substring(q + 5);
	}

	static Dictionary<string, string> Read(string file)
	{
		var d = new Dictionary<string, string>();
		if (!File.Exists(file)) return d;
		foreach (var line in File.ReadAllLines(file))
		{
			int t = line.IndexOf('\t');
			if (t > 0) d[Uri.UnescapeDataString(line.Substring(0, t))] = Uri.UnescapeDataString(line.Substring(t + 1));
		}
		return d;
	}

	public static void Save<T>(T data, string path)
	{
		Split(path, out var file, out var tag);
		var d = Read(file);
		// Values are stored as invariant-culture text, so only types that Convert.ChangeType can
		// rebuild load back; Easy Save 2 writes a binary format and handles many more types.
		d[tag] = Convert.ToString(data, CultureInfo.InvariantCulture);
		File.WriteAllLines(file, d.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)));
	}

	public static bool Exists(string path)
	{
		Split(path, out var file, out var tag);
		return Read(file).ContainsKey(tag);
	}

	public static T Load<T>(string path)
	{
		Split(path, out var file, out var tag);
		if (!Read(file).TryGetValue(tag, out var s)) throw new KeyNotFoundException("ES2: no data at " + path);
		return (T)Convert.ChangeType(s, typeof(T), CultureInfo.InvariantCulture);
	}

}
