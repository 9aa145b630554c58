/*
 * Drives the status balloon over one colony building from its tile record. UpdateState runs on
 * setup and every frame and moves m_State from None to Sleep, Produce or Complete. Resource
 * producers decide by elapsed time and by accumulated value against capacity; other buildings
 * decide by the commander production finish time. The Set helpers swap the sprite, the effect
 * object and m_Collect, and SetActivity shows or hides the sprite by ColonyBase's balloon setting.
 * RequestHarvest moves to Harvest, spawns a fading value label and blocks re-showing until
 * EndHarvest clears m_Collected.
 */
using UnityEngine;

public class ColonyBldgSignBalloon : ColonyBldgSign
{
	private enum State
	{
		None,
		Sleep,
		Produce,
		Complete,
		Harvest,
	}

	private const int DEPTH_BALLOON_PLATE = 6;

	[SerializeField] private UISprite m_Sprite;

	private SSvTownTileInfo m_Tile;
	private SSvTownTileLevel m_TileLevel;

	private State m_State;

	private long m_ProductTime;

	private GameObject m_ProductObject;

	private GameObject m_ValueObject;
	private bool m_Collect;
	private bool m_Collected;

	/// <summary>
	/// Fill thresholds for the collect icon; SetCollect uses the index of the last threshold not
	/// above the fill ratio as the sprite suffix.
	/// </summary>
	private readonly float[] PRODUCT_PERCENT = new float[]{ 0.0f, 0.2f, 0.5f, 0.8f, 1.0f };

	public bool IsCollect
	{
		get
		{
			return m_Collect;
		}
	}

	public bool IsSleep
	{
		get
		{
			return m_State == State.Sleep;
		}
	}

	public bool IsResourceCollect
	{
		get
		{
			return ColonyDef.IsResourceProduceBldg(m_Bldg) && m_Collect;
		}
	}

	protected void LateUpdate()
	{
		base.LateUpdate();

		// m_Tile is the record stored by the last UpdateState, so this per-frame pass reuses it
		// until UpdateTile or SetTarget supplies a new one.
		UpdateState(m_Tile);

		if (m_Visible)
		{
			m_Sprite.enabled = true;
		}
		else
		{
			m_Sprite.enabled = false;
		}
	}

	protected override void OnDestroy()
	{
		m_Sprite = null;
		m_Tile = null;

		m_ProductObject = null;

		base.OnDestroy();
	}

	public void SetTarget(Transform target, Camera object_camera, Camera ui_camera, Vector3 offset, SSvTownTileBaseData bldg, SSvTownTileInfo tile)
	{
		Set(target, object_camera, ui_camera, offset, bldg, Vector2.zero);
		
		m_TileLevel = DataContext.GetColonyBldgLevelData(tile.cur_tile_id, tile.cur_level);
		
		UpdateState(tile);
		UpdateDepth(tile.y);

		if (TutorialManager.IsColonyBuildRepair)
		{
			Hide();
		}
	}
	
	/// <summary>
	/// In tutorial mode nothing is evaluated and only the tile is stored. m_Collect is cleared on
	/// each pass and set again only in Produce after the enable time or in Complete, so the Harvest
	/// state leaves it false.
	/// </summary>
	public void UpdateState(SSvTownTileInfo tile)
	{
		if (!TutorialManager.IsTutorial)
		{
			// With no product_mat the begin time is long.MaxValue, which makes m_ProductTime
			// hugely negative, so the enable-time checks stay false.
			m_ProductTime = StaticManager.CurrentTime - GetBeginTime(tile);
			
			m_Collect = false;
			
			if (ColonyDef.IsResourceProduceBldg(m_Bldg))
			{
				switch(m_State)
				{
				case State.None:
					{
						// val_b_m1000 / 1000 is the capacity that GetValue also caps at; integer
						// division drops the remainder, e.g. 2500 gives 2.
						if (GetValue(tile) < m_TileLevel.val_b_m1000 / 1000)
						{
							if (m_ProductTime >= ColonyDef.HarvestEnableTime)
							{
								m_State = State.Produce;
								SetProduce(tile);
								SetCollect(tile);
								// goto case continues into the target state's handling within the
								// same call instead of waiting for the next frame.
								goto case State.Produce;
							}
							else
							{
								m_State = State.Sleep;
								SetProduce(tile);
								goto case State.Sleep;
							}
						}
						else
						{
							m_State = State.Complete;
							SetComplete(tile);
						}
					}
					break;
				case State.Sleep:
					{
						if (m_ProductTime >= ColonyDef.HarvestEnableTime)
						{
							SetCollect(tile);
							m_State = State.Produce;
						}
					}
					break;
				case State.Produce:
					{
						if (m_ProductTime >= ColonyDef.HarvestEnableTime)
						{
							m_Collect = true;
							SetActivity();
						}

						if (GetValue(tile) >= m_TileLevel.val_b_m1000 / 1000)
						{
							m_State = State.Complete;
							SetComplete(tile);
						}
					}
					break;
				case State.Complete:
					{
						m_Collect = true;
					}
					break;
				}
			}
			else
			{
				switch(m_State)
				{
				case State.None:
					{
						// Other buildings follow commander production: a finished job goes to
						// Complete, a running one to Produce, and none to Sleep. Sleep stays until
						// UpdateTile resets the state or StartProduct is called.
						if (tile.product_commander != null && tile.product_commander.commander_id != 0)
						{
							if (tile.product_commander.fin_tm <= StaticManager.CurrentTime)
							{
								m_State = State.Complete;
								SetComplete(tile);
							}
							else
							{
								m_State = State.Produce;
								SetProduce(tile);
								goto case State.Produce;
							}
						}
						else
						{
							m_State = State.Sleep;
							SetSleep();
						}
					}
					break;
				case State.Sleep:
					{
					}
					break;
				case State.Produce:
					{
						if (tile.product_commander.fin_tm <= StaticManager.CurrentTime)
						{
							m_State = State.Complete;
							SetComplete(tile);
						}
					}
					break;
				case State.Complete:
					{
						m_Collect = true;
					}
					break;
				}
			}
		}

		m_Tile = tile;
	}

	/// <summary>
	/// Returns 0 when nothing is collectable. Otherwise the value is read before the label is
	/// built, and m_Collected stays true so SetActivity keeps the balloon hidden until EndHarvest.
	/// </summary>
	public int RequestHarvest()
	{
		if (!IsCollect)
		{
			return 0;
		}

		Hide();

		m_Collect = false;

		m_State = State.Harvest;
		
		int value = GetValue(m_Tile);

		m_ValueObject = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.Sign) + "product_value.prefab", "ui_back");
		ColonyBldgSign sign = m_ValueObject.AddComponent<ColonyBldgSign>();
		// The label is a plain ColonyBldgSign placed two units above the same target; its
		// TweenAlpha calls FinishedTweenValue, which removes it.
		sign.Set(m_Target, m_SrcCamera, m_DstCamera, new Vector3(0.0f, 2.0f, 0.0f), m_Bldg, Vector2.zero);

		UILabel label = m_ValueObject.GetComponentInChildren<UILabel>();
		label.text = value.ToString();

		TweenAlpha tween = m_ValueObject.GetComponentInChildren<TweenAlpha>();
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = "FinishedTweenValue";

		m_Collected = true;

		return value;
	}

	/// <summary>
	/// Resetting to None makes UpdateState derive the state again from scratch for the new tile and
	/// level data.
	/// </summary>
	public void UpdateTile(SSvTownTileInfo tile)
	{
		m_State = State.None;
		
		m_TileLevel = DataContext.GetColonyBldgLevelData(tile.cur_tile_id, tile.cur_level);
		m_Bldg = DataContext.GetColonyBldgData(tile.cur_tile_id);
		
		UpdateState(tile);
		UpdateDepth(tile.y);
	}

	/// <summary>
	/// Resource producers show only while collectable; other buildings show in every state except
	/// Produce.
	/// </summary>
	public void Show()
	{
		if (ColonyDef.IsResourceProduceBldg(m_Bldg))
		{
			if (m_Collect)
			{
				m_Sprite.gameObject.SetActive(true);
			}
		}
		else
		{
			if (m_State != State.Produce)
			{
				m_Sprite.gameObject.SetActive(true);
			}
		}
	}

	public void Hide()
	{
		m_Sprite.gameObject.SetActive(false);
	}

	public void ShowHarvestOnly()
	{
		if (m_Collect && ColonyDef.IsResourceProduceBldg(m_Bldg))
		{
			m_Sprite.gameObject.SetActive(true);
		}
		else
		{
			m_Sprite.gameObject.SetActive(false);
		}
	}

	public void EndHarvest()
	{
		m_Collected = false;
	}

	public void StartProduct()
	{
		m_State = State.Produce;
		SetProduce(m_Tile);
	}

	public void EnableCollect()
	{
		m_State = State.Complete;
		SetComplete(m_Tile);
	}

	public void UpdateDepth(int tile_y)
	{
		// A larger tile_y gives a lower depth; e.g. tile_y 3 gives -100 - 30 + 6 = -124.
		m_Sprite.depth = ColonyBldgSign.DEPTH_BASE + (-tile_y * ColonyBldgSign.DEPTH_DISTANCE) + ColonyBldgSignBalloon.DEPTH_BALLOON_PLATE;
	}

	private void SetSleep()
	{
		m_Sprite.spriteName = "spr_icon_s_sleep";
		SetActivity();
	}

	/// <summary>
	/// For each of the four type codes handled, an existing effect with the same name is kept, and
	/// a different one is destroyed and replaced under m_Target. Other types keep whatever effect
	/// already exists. The balloon is always hidden afterwards.
	/// </summary>
	private void SetProduce(SSvTownTileInfo tile)
	{
		string object_full_name = null;

		if (m_Bldg.type == 10000)
		{
			object_full_name = "ef_capital_" + string.Format("{0:D4}", m_Bldg.id);

			if (m_ProductObject != null)
			{
				if (string.Compare(m_ProductObject.name, object_full_name) == 0)
				{
					object_full_name = null;
				}
				else
				{
					Destroy(m_ProductObject);
					m_ProductObject = null;
				}
			}
		}
		else if (m_Bldg.type == 10200)
		{
			object_full_name = "ef_metal_" + string.Format("{0:D4}", m_Bldg.id);
			
			if (m_ProductObject != null)
			{
				if (string.Compare(m_ProductObject.name, object_full_name) == 0)
				{
					object_full_name = null;
				}
				else
				{
					Destroy(m_ProductObject);
					m_ProductObject = null;
				}
			}
		}
		else if (m_Bldg.type == 10100)
		{
			object_full_name = "ef_fuel_" + string.Format("{0:D4}", m_Bldg.id);
			
			if (m_ProductObject != null)
			{
				if (string.Compare(m_ProductObject.name, object_full_name) == 0)
				{
					object_full_name = null;
				}
				else
				{
					Destroy(m_ProductObject);
					m_ProductObject = null;
				}
			}
		}
		else if (m_Bldg.type == 21400)
		{
			object_full_name = "ef_construction_" + string.Format("{0:D4}", m_Bldg.id);
			
			if (m_ProductObject != null)
			{
				if (string.Compare(m_ProductObject.name, object_full_name) == 0)
				{
					object_full_name = null;
				}
				else
				{
					Destroy(m_ProductObject);
					m_ProductObject = null;
				}
			}
		}

		if (object_full_name != null)
		{
			m_ProductObject = SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.Efct) + object_full_name + ".prefab", m_Target);
		}
		
		Hide();
	}

	private void SetCollect(SSvTownTileInfo tile)
	{
		string icon_name = string.Empty;
		string path = null;
		int offset = -1;

		// This type uses the battleship icon with no fill suffix, because offset stays -1.
		if (m_Bldg.type == 21400)
		{
			path = "battleship";
		}
		else
		{
			short type = -1;
			
			if (m_Bldg.type == 10000)
			{
				type = 0; //STATUS_ICON_TYPE_RESOURCE_INDEX
			}
			else if (m_Bldg.type == 10200)
			{
				type = 2; //STATUS_ICON_TYPE_ALLOY_INDEX
			}
			else if (m_Bldg.type == 10100)
			{
				type = 1; //STATUS_ICON_TYPE_FUEL_INDEX
			}

			path = ColonyDef.GetIconName(type);
			
			int value = GetValue(tile);
			int max = m_TileLevel.val_b_m1000 / 1000;
			float percent = (float)value / (float)max;

			// offset ends as the last index whose threshold is at or below percent; e.g. value 30
			// of max 100 gives 0.3, passes 0.0 and 0.2, and breaks at 0.5, so the sprite gets the
			// suffix _01.
			for (int i = 0 ; i < PRODUCT_PERCENT.Length ; ++i)
			{
				if (percent < PRODUCT_PERCENT[i])
				{
					break;
				}

				offset = i;
			}
		}

		icon_name = "spr_icon_s_" + path;
		
		if (offset >= 0)
		{
			icon_name = icon_name + "_" + string.Format("{0:D2}", offset);
		}

		m_Sprite.spriteName = icon_name;
		m_Collect = true;

		SetActivity();
	}

	private void SetComplete(SSvTownTileInfo tile)
	{
		m_ProductTime = 0;
		
		Destroy(m_ProductObject);
		m_ProductObject = null;

		SetCollect(tile);
	}

	/// <summary>
	/// Does nothing while a harvest label is pending, so state changes cannot show the balloon
	/// again.
	/// </summary>
	private void SetActivity()
	{
		if (m_Collected)
		{
			return;
		}

		if (!SingletonBase<ColonyBase>.Instance.IsBalloon)
		{
			Hide();
		}
		else
		{
			Show();
		}
	}

	private long GetBeginTime(SSvTownTileInfo tile)
	{
		if (tile.product_mat == null)
		{
			return long.MaxValue;
		}

		return tile.product_mat.begin_tm;
	}

	private long GetBaseTime(SSvTownTileInfo tile)
	{
		if (tile.product_mat == null)
		{
			return long.MaxValue;
		}
		
		return tile.product_mat.base_tm;
	}

	private float GetBaseValue(SSvTownTileInfo tile)
	{
		if (tile.product_mat == null)
		{
			return 0.0f;
		}
		
		return tile.product_mat.base_value;
	}

	/// <summary>
	/// Returns 0 before begin_tm; otherwise it adds the rate times the time since base_tm to
	/// base_value, caps the sum at capacity and floors it.
	/// </summary>
	private int GetValue(SSvTownTileInfo tile)
	{
		if (tile.product_mat == null)
		{
			return 0;
		}

		if (TutorialManager.IsColonyHarvest)
		{
			return Mathf.FloorToInt(tile.product_mat.base_value);
		}

		if (StaticManager.CurrentTime <= tile.product_mat.begin_tm)
		{
			return 0;
		}
		
		float val = tile.product_mat.base_value;
		float perHour = (float)tile.product_mat.product_value * 0.001f;
		// 0.00027777778 is 1/3600, which turns the per-hour figure into a rate per unit of
		// CurrentTime; e.g. product_value 7,200,000 gives 7200 per hour and 2 per unit.
		float speed = perHour * 0.00027777778f;

		val += speed * (float)(StaticManager.CurrentTime - tile.product_mat.base_tm);

		int max = m_TileLevel.val_b_m1000 / 1000;
		
		if (val > (float)max)
		{
			val = max;
		}

		return Mathf.FloorToInt(val);
	}

	private void FinishedTweenValue(UITweener tween)
	{
		UIManager.RemoveUIObject(m_ValueObject);
		m_ValueObject = null;
	}
}
