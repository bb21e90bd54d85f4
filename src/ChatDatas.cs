/*
 * Groups NPC name ids, portraits and chat lines for one serialized conversation.
 */
using UnityEngine;

[System.Serializable]
public class ChatDatas
{
    public string[] m_NPCNamesId;
    public Sprite[] m_NPCSprites;
    public ChatData[] m_NPCChatData;
}
