/*
 * Displays an alliance member's icon and the member count on a quest tree map cell. Create
 * instantiates the prefab under the given root and starts it hidden. Show reads the member count
 * from the cell and either hides the plate or starts loading the icon texture. The plate is
 * revealed and the count label is written only when that load calls back. IsHide switches the
 * icon, base sprite and label together, and while the plate is visible, Update rescales it from
 * the map camera.
 */
using UnityEngine;

public class QuestTreeMapAllianceMemberPlate : QuestTreeMapCellViewBase
{
	private static readonly string PREFAB_DIR = "Assets/Resources/Prefabs/Quest/QuestCellParts/";
	private static readonly string PREFAB_FILE_NAME = "quest_tree_plate_member.prefab";

	[SerializeField]
	private UITexture memberIconUITexture;
	[SerializeField]
	private UISprite memberBaseUISprite;
	[SerializeField]
	private UILabel numberOfMemberUiLabel;

	private Camera uiCamera;

	private int iconId;
	private int numOfMebmer;

	private bool isHide;
	public bool IsHide
	{
		get { return isHide; }
		set
		{
			isHide = value;
			SetVisible(!value);
		}
	}

	private void Awake()
	{
		// Removes any UIPanel that the prefab root carries, so the plate's widgets are left to a
		// panel higher in the hierarchy.
		var panel = gameObject.GetComponent<UIPanel>();
		if (panel != null)
		{
			GameObject.Destroy(panel);
		}
	}

	private void Start()
	{
		uiCamera = UIManager.GetCamera(QuestTreeMapStageController.CAMERA_LAYER_NAME);
	}

	private void Update()
	{
		if (IsHide) return;
		//スケール　常に一定を保つ
		transform.localScale = Vector3.one * uiCamera.orthographicSize;
	}

	private void Destroy()
	{
	}

	/// <summary>
	/// 作成
	/// </summary>
	public static QuestTreeMapAllianceMemberPlate Create(Transform rootTrans)
	{
		var layerName = LayerMask.LayerToName(rootTrans.gameObject.layer);
		var goPlate = UIManager.Instantiate(PREFAB_DIR + PREFAB_FILE_NAME, layerName, UIAnchor.Side.Center, rootTrans);
		var instance = goPlate.GetComponent<QuestTreeMapAllianceMemberPlate>();
		instance.IsHide = true;
		return instance;
	}

	public override void Show()
	{
		var num = cell.NumberOfAllianceMember;
		if (num > 0)
		{
			var iconId = cell.IconIdOfAllianceMember;
			Set(iconId, num);
		}
		else
		{
			IsHide = true;
		}
	}

	private void Set(int iconId, int num)
	{
		// Returns early when both the icon and the count are unchanged, so repeated Show calls do
		// not reload the texture.
		if (iconId == this.iconId && num == numOfMebmer) return;

		this.iconId = iconId;
		this.numOfMebmer = num;

		// The id is zero-padded to nine digits, so 123 becomes "ic000000123.png".
		string assetName = string.Format("ic{0:000000000}.png", iconId);
		TextureLoader.Set(memberIconUITexture, TextureUtil.Path.PLAYER_ICON, assetName, () =>
		{
			IsHide = false;
			numberOfMemberUiLabel.text = num.ToString();
		});
	}

	private void SetVisible(bool isVisible)
	{
		memberIconUITexture.enabled = isVisible;
		memberBaseUISprite.enabled = isVisible;
		numberOfMemberUiLabel.gameObject.SetActive(isVisible);
	}
}
