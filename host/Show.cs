// What the host's `show` and `obj` commands print.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Show
{
	/// <summary>
	/// Order matters here: a string is also an IEnumerable of chars, so the string case must come
	/// before the IEnumerable case or a string would print as a bracketed list of characters. Items
	/// of a collection go back through this method, so nested lists and quoted strings format the
	/// same way inside brackets.
	/// </summary>
	static string Value(object v)
	{
		switch (v)
		{
			case null: return "null";
			// An object that compares equal to null while the reference is still set is reported
			// as destroyed, instead of its name being read.
			case UnityEngine.Object o: return o == null ? "null (destroyed)" : o.name;
			case string s: return "\"" + s + "\"";
			case float f: return f.ToString("0.###", CultureInfo.InvariantCulture);
			case IEnumerable e: return "[" + string.Join(", ", e.Cast<object>().Select(Value)) + "]";
			default: return Convert.ToString(v, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// Builds the text of `show`: level, time scale and game state, then every public static field
	/// of MotoState read by reflection, then the label text and sprite details of each active
	/// object, then what the GUI and the engine recorded.
	/// </summary>
	public static string Scene()
	{
		var sb = new StringBuilder();
		sb.AppendLine("scene " + Application.loadedLevelName + ", timeScale " + Value(Time.timeScale) + ", GameOverScrip.state " + GameOverScrip.state);
		foreach (FieldInfo f in typeof(MotoState).GetFields(BindingFlags.Public | BindingFlags.Static))
			sb.AppendLine("  MotoState." + f.Name + " = " + Value(f.GetValue(null)));
		// An object carrying both a dfLabel and a dfSprite gives two lines, one for each.
		foreach (GameObject go in EngineDriver.Objects.Where(g => g.activeInHierarchy))
		{
			if (go.GetComponent<dfLabel>() is dfLabel label)
				sb.AppendLine("  label " + go.name + ": " + Value(label.Text));
			if (go.GetComponent<dfSprite>() is dfSprite sprite)
				sb.AppendLine("  sprite " + go.name + ": " + Value(sprite.SpriteName) + " fill " + Value(sprite.FillAmount)
					+ " opacity " + Value(sprite.Opacity) + " z " + sprite.ZOrder + " at " + sprite.RelativePosition);
		}
		foreach (string text in EngineDriver.GuiLabels) sb.AppendLine("  gui label: " + text);
		foreach (string url in EngineDriver.OpenedUrls) sb.AppendLine("  url opened: " + url);
		sb.Append("  quit requested: " + (EngineDriver.QuitRequested ? "yes" : "no") + ", vibrations: " + EngineDriver.Vibrations);
		return sb.ToString();
	}

	/// <summary>
	/// Builds the text of `obj`: one header line, then one line for each script on the object
	/// listing its public instance fields; properties and non-public fields are not shown.
	/// </summary>
	public static string Object(GameObject go)
	{
		var sb = new StringBuilder();
		// The tag is printed only when it is not "Untagged".
		sb.Append(go.name + " at " + go.transform.position + (go.tag != "Untagged" ? ", tag " + go.tag : ""));
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			sb.AppendLine().Append("  " + mb.GetType().Name + ":");
			foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				sb.Append(" " + f.Name + "=" + Value(f.GetValue(mb)));
		}
		return sb.ToString();
	}
}
