/*
 * Holds serializable records for item renames, NPC dialogue lines and mission icons, plus a
 * draggable panel behaviour. DragBase records the grab offset when a drag begins, then on each
 * drag converts the pointer into parent-local space, adds the offset and clamps the result.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
[System.Serializable]
public class CSInfo
{
	public string m_OldName;

	public string m_PartName;

	public string m_NewName;

	public ItemType m_NewItemType;

	public Sprite m_Sprite;

	public Sprite m_BigSprite;
}
[System.Serializable]
public class ChatData
{
	public int m_NPCIndex;
	public string m_NPCTextId;
}
public class MissionInfo
{
	public MissionName m_MissionName;
	public Sprite m_MissionSprite;

	public MissionInfo(MissionName missionname, Sprite sprite)
	{
		this.m_MissionName = missionname;
		this.m_MissionSprite = sprite;
	}
}
public class DragBase : MonoBehaviour, IDragHandler, IBeginDragHandler
{
	public Vector2 m_Max;

	public Vector2 m_Min;

	protected RectTransform m_trans;

	protected RectTransform m_parent;

	protected Camera m_camera;

	protected Vector2 m_offset;

	/// <summary>
	/// Caches the panel, its parent and the canvas camera, which both drag handlers rely on.
	/// </summary>
	protected virtual void Start()
	{
		this.m_trans = (base.transform as RectTransform);
		this.m_parent = (this.m_trans.parent.transform as RectTransform);
		this.m_camera = UIRoot.Instance.m_Canvas.worldCamera;
	}

	public virtual void OnDrag(PointerEventData eventData)
	{
		Vector2 vector;
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle(this.m_parent, eventData.position, this.m_camera, out vector))
		{
			vector += this.m_offset;
		}
		// Each axis is clamped separately to m_Min..m_Max in parent-local units.
		vector.x = Mathf.Clamp(vector.x, this.m_Min.x, this.m_Max.x);
		vector.y = Mathf.Clamp(vector.y, this.m_Min.y, this.m_Max.y);
		this.m_trans.anchoredPosition = vector;
	}

	public virtual void OnBeginDrag(PointerEventData eventData)
	{
		Vector2 pressPosition = eventData.pressPosition;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(this.m_parent, pressPosition, this.m_camera, out this.m_offset);
		// Offset is the anchored position minus the press point: a panel at (100,50) pressed at
		// (120,60) gives (-20,-10), so the grabbed spot stays under the pointer.
		this.m_offset = this.m_trans.anchoredPosition - this.m_offset;
	}
}
