/*
 * Keeps minimap markers in step with game entities. Each UIMiniMapEntity pairs an entity with a
 * marker image created under the dialog and moves it to the entity's scaled x/z position. The
 * dialog clears its list on open and close, and drops entries whose entity becomes null. It also
 * points imgPlayer toward the boss, relative to the main camera's rotation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UIMiniMapEntity
{
	public EntityBase	m_entity;
	public GameObject	m_img;

	public UIMiniMapEntity(string _strPath,EntityBase _entity,Transform _parent)
	{
		m_entity = _entity;
		m_img = ResUtil.CreateGameObject(_strPath,_parent);
		// If the marker can't be created, m_img stays null, and Update and DeleteImg then skip it.
		if(null == m_img)
		{
			return;
		}
		ResetTexColor ();
	}
	public bool isNeedDelete
	{
		get
		{
			return (null == m_entity);
		}
	}

	public void ResetTexColor()
	{
	}

	public void Update(Vector2 ratio)
	{
		if(null == m_entity)
		{
			DeleteImg();
			return;
		}
		if(null == m_img)
		{
			return ;
		}

		// World x maps to marker x and world z to marker y. With ratio (0.1, 0.1), position x 50,
		// z -20 gives (5, -2, 0).
		Vector3 localEntityPos = new Vector3(m_entity.getMover.getPos.x * ratio.x ,m_entity.getMover.getPos.z * ratio.y,0);
		m_img.transform.localPosition = localEntityPos;
	}

	public void DeleteImg()
	{
		if(null == m_img)
		{
			return;
		}
		GameObject.Destroy(m_img.gameObject);
	}
}
public class UIMiniMapDlg : UIDlgActiveBase
{
	public GameObject imgPlayer;
	public Vector2 ratio = new Vector2(0.1f,0.1f);

	List<UIMiniMapEntity>		m_MiniMapEntityList = new List<UIMiniMapEntity>();

	public override void Open ()
	{
		base.Open ();
		DeleteMiniMapEntityList ();
	}

	public override void Close ()
	{
		base.Close ();
		DeleteMiniMapEntityList ();
	}
	public void DeleteMiniMapEntityList()
	{
		foreach(UIMiniMapEntity _mapEntity in m_MiniMapEntityList)
		{
			_mapEntity.DeleteImg();
		}
		m_MiniMapEntityList.Clear ();
	}

	public void AddMiniMapEntity(EntityBase _entity)
	{
		if(null == _entity) return;

		UIMiniMapEntity _mapEntity = new UIMiniMapEntity("ui/miniMob",_entity,transform);
		m_MiniMapEntityList.Add (_mapEntity);

	}

	public void ResetPlayerLevelUp()
	{
		foreach(UIMiniMapEntity _mapEntity in m_MiniMapEntityList)
		{
			_mapEntity.ResetTexColor();
		}
	}

	protected override void UpdateLogic ()
	{
		base.UpdateLogic ();

		// Markers update every frame, before the boss arrow below, which returns early.
		for(int i=0;i<m_MiniMapEntityList.Count;)
		{
			m_MiniMapEntityList[i].Update(ratio);
			if(m_MiniMapEntityList[i].isNeedDelete)
			{
				m_MiniMapEntityList[i].DeleteImg();
				// i is not advanced after RemoveAt, because the next entry has shifted into slot
				// i.
				m_MiniMapEntityList.RemoveAt(i);
			}
			else
			{
				++i;
			}
		}


		if(null == XcSingleton<GameLogicMgr>.Instance.getBossEntity) return;

		if(null == XcSingleton<GameLogicMgr>.Instance.getPlayer) return;

		if(null == Camera.main) return;

		// The boss counts as near within five player sizes: with size 2, closer than 10 units
		// hides the arrow.
		if(Vector3.Distance(XcSingleton<GameLogicMgr>.Instance.getBossEntity.getMover.getPos, XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos) < XcSingleton<GameLogicMgr>.Instance.getPlayer.getModel.getSize * 5.0f)
		{
			if(imgPlayer.activeSelf)
			{
				imgPlayer.SetActive(false);
			}
			return;
		}
		else
		{
			if(!imgPlayer.activeSelf)
			{
				imgPlayer.SetActive(true);
			}
			if(null != imgPlayer)
			{
				// The inverse camera rotation expresses the boss offset in camera space. Its x and
				// z become the arrow's direction, and normalizing it puts the arrow at radius
				// ratio.x.
				Vector3 localBossPos = Quaternion.Inverse(Camera.main.transform.rotation) 
					* (XcSingleton<GameLogicMgr>.Instance.getBossEntity.getMover.getPos - XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getPos);
				Vector3 normal = new Vector3(localBossPos.x,localBossPos.z,0);
				imgPlayer.transform.localPosition = normal.normalized * ratio.x;
			}
		}

	}

}
