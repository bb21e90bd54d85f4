/*
 * Loads a JSON table of texts from Resources once and keeps the column for the device language in
 * a dictionary keyed by text ID, which GetText reads.
 */
using System.Collections.Generic;
using UnityEngine;

public class LanguageManager : MonoBehaviour
{
    public static LanguageManager Instance { get; private set; }
    LanguageInfos m_infos;
    Dictionary<string, string> m_nowLangeDic = new Dictionary<string, string>();

    public void Init()
    {
        Instance = this;
        TextAsset textAsset = Resources.Load<TextAsset>(AppConst.TextsPath + "LanguageText");
        m_infos = JsonUtility.FromJson<LanguageInfos>(textAsset.text);
        int Language = GetNowLanguage();
        for (int i = 0; i < m_infos.Infos.Length; i++)
            m_nowLangeDic.Add(m_infos.Infos[i].ID, m_infos.Infos[i].Texts[Language]);
    }

    public string GetText(string id)
    {
        string Text = string.Empty;
        if (!m_nowLangeDic.TryGetValue(id, out Text))
            Debug.LogError("Language Not Found");
        // On a miss TryGetValue sets Text to null, so an unknown ID returns null, not the empty
        // string.
        return Text;
    }

    /// <summary>
    /// Maps the system language to a column: any Chinese variant gives 0, and unlisted languages
    /// fall back to English's 1.
    /// </summary>
    int GetNowLanguage()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                return 0;
            case SystemLanguage.English:
                return 1;
            case SystemLanguage.German:
                return 2;
            case SystemLanguage.Russian:
                return 3;
            case SystemLanguage.French:
                return 4;
            case SystemLanguage.Japanese:
                return 5;
            case SystemLanguage.Korean:
                return 6;
            default:
                return 1;
        }
    }
}
