/*
 * Loads key=value lines for the system language from Resources Lang/<language>, falling back to
 * Lang/English; a later duplicate key wins. Each lookup returns the text, or the key itself when
 * absent, and sends it on: Writeit to this object, Corrected to the object last passed to Objer,
 * which Langme needs first.
 */
using System.Collections.Generic;
using UnityEngine;

public class Translator : MonoBehaviour {

    Dictionary<string, string> table = new Dictionary<string, string>();
    GameObject obj;

    void Awake ()
    {
        string language = Application.systemLanguage.ToString();
        SendMessage("fontAlici", language);
        TextAsset lang = Resources.Load<TextAsset>("Lang/" + language);
        if (lang == null) lang = Resources.Load<TextAsset>("Lang/English");
        foreach (string line in lang.text.Split('\n'))
        {
            int eq = line.IndexOf('=');
            if (eq > 0) table[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
        }
    }
    string Find(string key)
    {
        return table.ContainsKey(key) ? table[key] : key;
    }
    void LangThis(string key)
    {
        SendMessage("Writeit", Find(key));
    }
    void Objer(GameObject x)
    {
        obj = x;
    }
    void Langme(string name)
    {
        obj.SendMessage("Corrected", Find(name));
    }
}
