using System.Collections.Generic;
using UnityEngine;

// The game's texts: a tab-separated table "key<TAB>text" for the current language.
public class Localizer : SingletonMonoBehaviour<Localizer>
{
	public TextAsset textTable;
	public string currentLanguage = "English";

	Dictionary<string, string> texts;

	protected override void Awake()
	{
		base.Awake();
		ReadTable();
	}

	// The text of the key, or the key itself when the table has none.
	public static string Text(string key)
	{
		Localizer localizer = Instance;
		string text;
		if (localizer != null && localizer.TryGetText(key, out text))
		{
			return text;
		}
		Debug.LogWarning("Localizer: no " + (localizer != null ? localizer.currentLanguage : "") + " text for key '" + key + "'");
		return key;
	}

	bool TryGetText(string key, out string text)
	{
		// Another object's Awake may ask before this one's Awake has read the table.
		if (texts == null)
		{
			ReadTable();
		}
		return texts.TryGetValue(key, out text);
	}

	void ReadTable()
	{
		texts = new Dictionary<string, string>();
		if (textTable == null)
		{
			Debug.LogWarning("Localizer: no text table");
			return;
		}
		var reader = new TabDelimitedTableReader(textTable.text);
		for (int row = 0; row < reader.rowCount; row++)
		{
			string[] cells = reader.GetRow(row);
			if (cells.Length >= 2 && cells[0].Length > 0)
			{
				texts[cells[0]] = cells[1];
			}
		}
	}
}
