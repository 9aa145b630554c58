/*
 * Draws the mini map: it places pooled icon sprites and a sight frame on a background by
 * projecting grid column and row coordinates into diagonal screen space. Awake reads the
 * background's scale as the resolution that every projection multiplies by. Setup reuses existing
 * child sprites under a root, instantiates more when the array is longer and deactivates the
 * surplus when it is shorter. Manager must be set before Setup, because each sprite's colour
 * depends on its WarInfo.
 */
using UnityEngine;
using System;

public class FieldmapMiniView : MonoBehaviour
{
	[Serializable]
	public class FieldInfo
	{
		public FieldDef.BaseList.TYPE type;
		public int userID;
		public int allianceID;
		public int nationID;
		public int battleQuickSide;
		public float x;
		public float y;

		public FieldInfo(FieldDef.BaseList.TYPE type, int userID, int allianceID, int nationID, int battleQuickSide, float x, float y)
		{
			this.type = type;
			this.userID = userID;
			this.allianceID = allianceID;
			this.nationID = nationID;
			this.battleQuickSide = battleQuickSide;
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>
	/// 枠ピボット.
	/// </summary>
	[SerializeField]
	private Transform sight;

	/// <summary>
	/// 枠.
	/// </summary>
	[SerializeField]
	private UISprite dispSight;

	/// <summary>
	/// 背景.
	/// </summary>
	[SerializeField]
	private UISprite dispBackground;

	[SerializeField]
	private Transform rootHome;

	[SerializeField]
	private Transform rootBase;

	[SerializeField]
	private Transform rootAlliance;

	[SerializeField]
	private Transform rootFleet;

	/// <summary>
	/// 解像度.
	/// </summary>
	private Vector2 resolution;

	// 1/2, -1/2
	// 1/2,  1/2
	private static readonly Vector2 dirCol = new Vector2(0.5f, -0.5f);
	/// <summary>
	/// A column step moves half right and half down, and a row step moves half right and half up,
	/// which turns the grid axes into screen diagonals.
	/// </summary>
	private static readonly Vector2 dirRow = new Vector2(0.5f, 0.5f);

	public Transform RootHome
	{
		get { return rootHome; }
	}

	public Transform RootBase
	{
		get { return rootBase; }
	}

	public Transform RootAlliance
	{
		get { return rootAlliance; }
	}

	public Transform RootFleet
	{
		get { return rootFleet; }
	}

	/// <summary>
	/// マップ管理クラス.
	/// </summary>
	public FieldmapManager Manager
	{
		get; set;
	}

	private void Awake()
	{
		// The background's local scale serves as the map size in pixels for every later position
		// and frame size.
		Vector3 scale = dispBackground.transform.localScale;
		resolution.x = scale.x;
		resolution.y = scale.y;
	}

	/// <summary>
	/// The width and height are fractions of the background: 0.25 gives a frame a quarter of its
	/// width.
	/// </summary>
	public void SetScale(float width, float height)
	{
		if (dispSight != null)
		{
			float w = resolution.x * width;
			float h = resolution.y * height;
			dispSight.transform.localScale = new Vector3(w, h, 1f);
		}
	}

	public void UpdateSightInfo(Vector2 pos)
	{
		if (sight != null)
		{
			// Example: column 2, row 0 with resolution 200 by 100 gives x = (1 + 0) * 200 * 0.5 =
			// 100 and y = (-1 + 0) * 100 * 0.5 = -50.
			float x = ((dirCol.x * pos.x) + (dirRow.x * pos.y)) * resolution.x * 0.5f;
			float y = ((dirCol.y * pos.x) + (dirRow.y * pos.y)) * resolution.y * 0.5f;
			sight.localPosition = new Vector3(x, y, 0f);
		}
	}

	/// <summary>
	/// 表示.
	/// </summary>
	/// <param name="fieldInfoArray">フィールド情報配列.</param>
	public void Setup(Transform rootTransform, FieldInfo[] fieldInfoArray, int depth, string prefabName, bool forceDispNoNation)
	{
		// Every child is reactivated first, so the sprite lookup below also finds sprites that an
		// earlier shorter array hid.
		if (rootTransform.childCount > 0)
		{
			foreach (Transform tran in rootTransform)
			{
				tran.gameObject.SetActive(true);
			}
		}

		UISprite[] spriteArray = rootTransform.GetComponentsInChildren<UISprite>();

		// Example: 3 entries and 5 sprites give min 3 and max 5, so three sprites are reused and
		// two are hidden; 5 entries and 3 sprites create two new icons.
		int dif = fieldInfoArray.Length - spriteArray.Length;
		int min = Mathf.Min(fieldInfoArray.Length, spriteArray.Length);
		int max = Mathf.Max(fieldInfoArray.Length, spriteArray.Length);
		for (int i = 0; i < min; i++)
		{
			UISprite sprite = spriteArray[i];

			FieldInfo info = fieldInfoArray[i];
			float x = ((dirCol.x * info.x) + (dirRow.x * info.y)) * resolution.x * 0.5f;
			float y = ((dirCol.y * info.x) + (dirRow.y * info.y)) * resolution.y * 0.5f;
			sprite.transform.localPosition = new Vector3(x, y, 0f);
			sprite.GetComponent<NationColoredEx>().SetColor(info.userID, info.allianceID, info.nationID, Manager.WarInfo, info.battleQuickSide);
			if (forceDispNoNation)
			{
				// When colouring leaves the sprite fully transparent, white keeps the icon
				// visible.
				if (sprite.color.a <= 0f)
				{
					sprite.color = Color.white;
				}
			}
			sprite.depth = depth;
		}

		if (dif > 0)
		{
			for (int i = min; i < max; i++)
			{
				// Parenting under the root lets the next Setup reuse this icon instead of creating
				// another.
				GameObject obj = SystemFunction.Instantiate("Assets/Resources/Prefabs/Fieldmap/Objects/" + prefabName, rootTransform) as GameObject;
				UISprite sprite = obj.GetComponent<UISprite>();

				FieldInfo info = fieldInfoArray[i];
				float x = ((dirCol.x * info.x) + (dirRow.x * info.y)) * resolution.x * 0.5f;
				float y = ((dirCol.y * info.x) + (dirRow.y * info.y)) * resolution.y * 0.5f;
				sprite.transform.localPosition = new Vector3(x, y, 0f);
				sprite.GetComponent<NationColoredEx>().SetColor(info.userID, info.allianceID, info.nationID, Manager.WarInfo, info.battleQuickSide);
				if (forceDispNoNation)
				{
					if (sprite.color.a <= 0f)
					{
						sprite.color = Color.white;
					}
				}
				sprite.depth = depth;
			}
		}
		else if (dif < 0)
		{
			for (int i = min; i < max; i++)
			{
				UISprite sprite = spriteArray[i];
				// Surplus sprites are hidden rather than destroyed, so they stay in the pool for
				// later calls.
				sprite.gameObject.SetActive(false);
			}
		}
	}
}
