/*
 * Keeps one expansion sign on screen for each colony area that is still closed, has its side
 * opened, and whose required consumable items the player holds. OpenArea runs whenever
 * PlayerContext reports an item update, being subscribed on singleton awake and removed on
 * destroy. It adds signs for areas that now qualify and removes them from areas that no longer do
 * or have opened. Show and Hide apply to every tracked sign.
 */
using UnityEngine;
using System.Collections.Generic;

public class ColonyAreaManager : SingletonBase<ColonyAreaManager>
{
	private class Area
	{
		public SSvTownExtensionArea data;
		public ColonyBldgSignAreaExpansion sign;
	}

	/// <summary>
	/// Tracked signs, at most one per area id, looked up by id before adding or removing.
	/// </summary>
	private List<Area> m_Area = new List<Area>();

	//Private
	private ColonyController Controller { get { return SingletonBase<ColonyController>.Instance; } }
	private ColonyConnector Connector { get { if(SingletonBase<ColonyBase>.Instance != null) { return SingletonBase<ColonyBase>.Instance.Connector; } return null; } }

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void Hide()
	{
		foreach(Area item in m_Area)
		{
			if(item.sign == null)
				continue;

			item.sign.Hide();
		}
	}

	public void Show()
	{
		foreach(Area item in m_Area)
		{
			if(item.sign == null)
				continue;

			item.sign.Show();
		}
	}

	protected override void OnSingletonAwake()
	{
		PlayerContext.itemsUpdateDelegate += OpenArea;
	}

	protected override void OnSingletonDestroy()
	{
		PlayerContext.itemsUpdateDelegate -= OpenArea;
	}

	private void OpenArea()
	{
		if(Connector == null)
			return;

		foreach(SSvTownExtensionArea item in Connector.ExpansionAreas)
		{
			//アイテム使用・未使用
			if(item.flag_opened == 0 && item.flag_side_opened != 0)
			{
				// Stays true when items is null, so an area with no item list counts as ready.
				bool itemEnough = true;
				//アイテム数判定
				if(item.items != null)
				{
					// Only the first three required items are checked; shorter lists stop early.
					for(int i = 0; i < 3; i++)
					{
						if(i >= item.items.Length)
							break;

						SSvItem needItem = item.items[i];
						SSvItem addItem = PlayerContext.GetItem((int)WebNativeTrading.Kind.CONSUME, needItem.id);
				
						if(addItem != null)
						{
							if(addItem.num < needItem.num)
							{
								itemEnough = false;
							}
						//アイテムが用意されていない
						}else{
							itemEnough = false;
						}
					}
				}

				//アイテム用意できている
				if(itemEnough)
				{
					//その場所にある「看板」を非表示にする
					Transform pivot = Controller.ColonyFloor.FindChild("area_" + string.Format("{0:D2}", item.id)).FindChild("pivot_expansion");
					if(pivot != null)
					{
						//出てないとき
						Area existAbe = m_Area.Find((t) => { return t.data.id == item.id; });
						// A sign is created once per area id, so repeated item updates do not
						// stack duplicates.
						if(existAbe == null)
						{
							Area addData = new Area();
							addData.data = item;
							UIManager.BeginGroup("area_expansion");
							addData.sign = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.Sign) + "area_expansion.prefab", "ui_back").GetComponent<ColonyBldgSignAreaExpansion>();
							addData.sign.Set(pivot, Controller.ColonyCamera, UIManager.GetCamera("ui"));
							UIManager.EndGroup();
							m_Area.Add(addData);
						}
					}
				//アイテムそろってない
				}else{
					Area existAbe = m_Area.Find((t) => { return t.data.id == item.id; });
					if(existAbe != null)
					{
						UIManager.RemoveUIObject(existAbe.sign.gameObject);
						m_Area.Remove(existAbe);
					}
				}
			//OPEN
			}else{
				Area existAbe = m_Area.Find((t) => { return t.data.id == item.id; });
				if(existAbe != null)
				{
					UIManager.RemoveUIObject(existAbe.sign.gameObject);
					m_Area.Remove(existAbe);
				}
			}
		}
	}
}
