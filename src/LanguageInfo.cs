/*
 * Public array fields let Unity serialize entries; nothing here checks lengths or duplicate IDs.
 */
using UnityEngine;

[System.Serializable]
public class LanguageInfos
{
    public LanguageInfo[] Infos;
}

[System.Serializable]
public class LanguageInfo
{
    public string ID;
    public string[] Texts;
}
