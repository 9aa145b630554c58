/*
 * Shows a 3x3 bingo sheet with four rewards, lets the player switch between personal and alliance
 * sheets, and claims rewards. Start disables input and requests a report from BingoConnector. The
 * reply re-enables input whether or not it succeeds, and a successful reply goes to
 * InitializeBingoUI. InitializeBingoUI stores the sheets and quests, then UpdateBingoUI picks the
 * sheet for the current tab and rebuilds its tiles and rewards. A reward click sends a receive
 * request whose reply also goes through InitializeBingoUI, so every reply replaces the stored
 * arrays. Each callback nulls the connector field, so OnDestroy aborts only a request that is
 * still running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BingoWindow : MonoBehaviour
{
	public WindowBase Window;

	public GameObject NotClearedTilePrefab;
	public GameObject ClearedTilePrefab;
	public GameObject LineTilePrefab;
	public GameObject RewardPrefab;

	public List<GameObject> TilePositions;
	public List<GameObject> RewardPositions;

	public List<GameObject> HorizontalLineMarkers;
	public List<GameObject> VerticalLineMarkers;
	public List<GameObject> DiagonalLineMarkers;

	public UICheckbox PersonalTabButton;
	public UICheckbox AllianceTabButton;

	public UILabel SheetRankLabel;

	/// <summary>
	/// Called from the window's ClosedDelegate, which Start sets.
	/// </summary>
	public Action FinishedDelegate
	{
		get; set;
	}

	public GameObject DotSprite;
	/// <summary>
	/// Both arrays stay null until the first successful reply, and UpdateBingoUI returns early
	/// while either is null.
	/// </summary>
	private SSvBattleBingoSheet[] currentBingoSheets;
	private SSvQuest[] currentBingoQuests;

	/// <summary>
	/// -1 means no sheet has been shown yet. UpdateBingoUI treats it as the first display and shows
	/// no clear popup for it.
	/// </summary>
	private int currentSheetID;
	private BingoDef.BingoSheetType currentSheetType;

	/// <summary>
	/// These lists keep the instantiated tiles and rewards so the next rebuild can destroy them
	/// before creating new ones.
	/// </summary>
	private List<GameObject> currentNotClearedTiles;
	private List<GameObject> currentClearedTiles;
	private List<GameObject> currentLineTiles;

	private List<GameObject> currentRewards;

	// Server connection
	private BingoConnector connector;

	void Start()
	{
		this.currentSheetID = -1;
		this.currentNotClearedTiles = new List<GameObject>();
		this.currentClearedTiles = new List<GameObject>();
		this.currentLineTiles = new List<GameObject>();
		this.currentRewards = new List<GameObject>();

		this.currentSheetType = BingoDef.BingoSheetType.Personal;

		// The alliance tab stays hidden until InitializeBingoUI finds at least two complete
		// sheets.
		this.AllianceTabButton.gameObject.SetActive(false);

		this.HorizontalLineMarkers.ForEach(delegate (GameObject t) { t.SetActive(false); });
		this.VerticalLineMarkers.ForEach(delegate (GameObject t) { t.SetActive(false); });
		this.DiagonalLineMarkers.ForEach(delegate (GameObject t) { t.SetActive(false); });

		this.Window.ClosedDelegate =
		    delegate (WindowBase window)
		    {
			    if (this.FinishedDelegate != null)
				    this.FinishedDelegate();
		    };

		// Input stays off until the report request finishes, and the connected action turns it
		// back on in both callbacks.
		SystemFunction.DisableEvents(this.gameObject, true);

		Action connected = delegate ()
		{
			SystemFunction.EnableEvents(this.gameObject, true);
			// Force repaint of widgets
			UIButton[] buttons = this.gameObject.GetComponentsInChildren<UIButton>();
			if (buttons != null)
				Array.ForEach(buttons, delegate (UIButton t) { t.UpdateColor(true, false); });
		};

		this.connector = new BingoConnector();
		this.connector.RequestBingoReport(
			delegate (BattleBingoReportResponse response)
			{
				// The connector is cleared first so that OnDestroy will not abort a request that
				// has already finished.
				this.connector = null;
				connected();
				this.InitializeBingoUI(response.bingo_sheet_list, response.quest);
			},
			delegate
			{
				// On failure no sheet data is stored, so the tabs do nothing because UpdateBingoUI
				// returns on the null arrays.
				this.connector = null;
				connected();
			});
	}

	void OnDestroy()
	{
		if (this.connector != null && this.connector.IsConnecting)
			this.connector.Abort();
	}

	public void OnTabPersonal()
	{
		// The isChecked test ignores the uncheck event, and the type test skips reselecting the
		// current tab. Passing true forces a tile rebuild and suppresses the clear popup.
		if (this.PersonalTabButton.isChecked && this.currentSheetType != BingoDef.BingoSheetType.Personal)
		{
			this.currentSheetType = BingoDef.BingoSheetType.Personal;
			this.UpdateBingoUI(true);
		}
	}

	public void OnTabAlliance()
	{
		if (this.AllianceTabButton.isChecked && this.currentSheetType != BingoDef.BingoSheetType.Alliance)
		{
			this.currentSheetType = BingoDef.BingoSheetType.Alliance;
			this.UpdateBingoUI(true);
		}
	}

	/// <summary>
	/// Destroys the previous tiles and builds nine new ones. It needs tiles.Length of 9, which
	/// UpdateBingoUI's filter guarantees, and a matching quest for every tile.
	/// </summary>
	private void UpdateTiles(SSvBattleBingoMass[] tiles)
	{
		this.currentNotClearedTiles.ForEach(tile => GameObject.Destroy(tile));
		this.currentClearedTiles.ForEach(tile => GameObject.Destroy(tile));
		this.currentLineTiles.ForEach(tile => GameObject.Destroy(tile));
		this.currentNotClearedTiles.Clear();
		this.currentClearedTiles.Clear();
		this.currentLineTiles.Clear();

		BingoDef.LineState lineStates = new BingoDef.LineState(tiles);
		// The effects grid is indexed [y, x], like the tile loop below.
		bool[,] effects = BingoHistory.GetNewButtonList(this.currentSheetID, tiles, lineStates);

		for (int x = 0; x < 3; ++x)
		{
			for (int y = 0; y < 3; ++y)
			{
				GameObject tilePrefab;
				List<GameObject> targetPool;
				GameObject tile = null;

				// Row-major order with y as the row, so x=2, y=1 gives index 5. TilePositions must
				// be ordered the same way.
				int tileIndex = (y * 3) + x;
				SSvBattleBingoMass currentTile = tiles[tileIndex];

				// First throws if no quest has this quest_id.
				var tileQuest = this.currentBingoQuests.First(quest => quest.quest_id == currentTile.quest_id);

				// A complete_flg of 0 gives the not-cleared prefab and 1 the cleared one. Any
				// other value gives the line prefab.
				if (currentTile.complete_flg == 0)
				{
					tilePrefab = this.NotClearedTilePrefab;
					targetPool = this.currentNotClearedTiles;
				}
				else if (currentTile.complete_flg == 1)
				{
					tilePrefab = this.ClearedTilePrefab;
					targetPool = this.currentClearedTiles;
				}
				else
				{
					tilePrefab = this.LineTilePrefab;
					targetPool = this.currentLineTiles;
				}

				tile = Instantiate(tilePrefab) as GameObject;
				// The tile is parented to its slot, its local transform is reset, and it takes the
				// slot's layer so it renders with the slot.
				tile.transform.parent = this.TilePositions[tileIndex].transform;
				tile.transform.localPosition = Vector3.zero;
				tile.transform.localScale = Vector3.one;
				tile.SetActive(true);

				NGUITools.SetLayer(tile, tile.transform.parent.gameObject.layer);

				BingoButton bingoButton = tile.GetComponent<BingoButton>();

				// An effect on the prefab is kept only where the history grid marks the tile as
				// new.
				if (bingoButton.Effect && !effects[y, x])
					bingoButton.Effect = false;

				bingoButton.Text = tileQuest.headline;
				// The lambda parameter gameObject is the clicked tile, and its events stay off
				// until the details window finishes. Delegate.Combine keeps any FinishedDelegate
				// the details window already has.
				UIEventListener.Get(tile).onClick += delegate (GameObject gameObject)
				{
				    SystemFunction.DisableEvents(gameObject, true);

				    UIManager.BeginGroup("bingo_details");

				    var go = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Bingo/bingo_details.prefab", "overlay");
				    var details = go.GetComponent<BingoDetailsWindow>();
				    details.Quest = tileQuest;
				    details.FinishedDelegate = (Action)Delegate.Combine(details.FinishedDelegate, (Action)delegate { SystemFunction.EnableEvents(gameObject, true); });

				    UIManager.EndGroup();
				};

				targetPool.Add(tile);
			}
		}

		// The marker lists need at least three vertical, three horizontal and two diagonal
		// entries.
		for (int i = 0; i < 3; i++)
			this.VerticalLineMarkers[i].SetActive(lineStates.VerticalLineState[i]);
		for (int i = 0; i < 3; i++)
			this.HorizontalLineMarkers[i].SetActive(lineStates.HorizontalLineState[i]);
		for (int i = 0; i < 2; i++)
			this.DiagonalLineMarkers[i].SetActive(lineStates.DiagonalLineState[i]);
	}

	/// <summary>
	/// Expects exactly four prizes, which UpdateBingoUI's filter guarantees, placed in
	/// RewardPositions order.
	/// </summary>
	private void UpdateRewards(SSvBattleBingoPrize[] rewards)
	{
		this.currentRewards.ForEach(reward => GameObject.Destroy(reward));
		this.currentRewards.Clear();

		for (int i = 0; i < 4; ++i)
		{
			var reward = Instantiate(this.RewardPrefab) as GameObject;
			reward.transform.parent = this.RewardPositions[i].transform;
			reward.transform.localPosition = Vector3.zero;
			reward.transform.localScale = Vector3.one;
			reward.SetActive(true);

			NGUITools.SetLayer(reward, reward.transform.parent.gameObject.layer);

			BingoRewardButton rewardButton = reward.GetComponent<BingoRewardButton>();
			rewardButton.LineType = rewards[i].prize_line_type;
			rewardButton.Description = rewards[i].prize_name;
			// The localized template has [VALUE_01] replaced by prize_num, so a prize_num of 5
			// inserts "5".
			rewardButton.Amount = Localization.Localize("BINGO_REWARD_AMOUNT").Replace("[VALUE_01]", rewards[i].prize_num.ToString());
			rewardButton.State = rewards[i].button_type;
			rewardButton.SetRewardIcon(rewards[i].prize_type, rewards[i].prize_id);

			// Claims the prize for the given line on the current sheet, with the whole window's
			// input off until the reply.
			rewardButton.OnClick =
			    delegate (int lineType)
			    {
				    SeManager.PlaySE(SeManager.eSeName.cheer);

				    SystemFunction.DisableEvents(this.gameObject, true);

				    this.connector = new BingoConnector();
				    this.connector.RequestBingoReceive(
				    this.currentSheetID,
				    lineType,
				    delegate (BattleBingoReceiveResponse response)
				    {
					    this.connector = null;
					    SystemFunction.EnableEvents(this.gameObject, true);

					    // currentSheetID is no longer -1 and no tab changed, so this refresh can
					    // show the clear popup.
					    this.InitializeBingoUI(response.bingo_sheet_list, response.quest);
					    PlayerContext.resource = response.resource;
					    PlayerContext.items = response.possess_items;
					    PlayerContext.news = response.news;
				    },
				    delegate
				    {
					    this.connector = null;
					    SystemFunction.EnableEvents(this.gameObject, true);
				    });
			    };

			this.currentRewards.Add(reward);
		}
	}

	private void InitializeBingoUI(SSvBattleBingoSheet[] bingoSheets, SSvQuest[] bingoQuests)
	{
		this.currentBingoSheets = bingoSheets;
		this.currentBingoQuests = bingoQuests;

		// Counts every sheet with nine tiles regardless of its type. Two or more such sheets show
		// the alliance tab.
		this.AllianceTabButton.gameObject.SetActive(this.currentBingoSheets.Count(sheet => sheet.bingo_sheet_mass_list != null && sheet.bingo_sheet_mass_list.Length == 9) >= 2);

		this.UpdateBingoUI(false);
	}

	/// <summary>
	/// Shows the first sheet of the current type that has 9 tiles and 4 prizes. If there is none,
	/// it returns and leaves the previous display.
	/// </summary>
	private void UpdateBingoUI(bool sheetTypeChanged)
	{
		if (this.currentBingoSheets == null || this.currentBingoQuests == null)
			return;

		var currentSheet = this.currentBingoSheets.FirstOrDefault(sheet => sheet.bingo_sheet_type == (int)this.currentSheetType && sheet.bingo_sheet_mass_list != null &&
		                   sheet.bingo_sheet_mass_list.Length == 9 && sheet.bingo_sheet_prize_list != null &&
		                   sheet.bingo_sheet_prize_list.Length == 4);

		if (currentSheet == null)
			return;

		this.SheetRankLabel.text = Localization.Localize("BINGO_RANK_LABEL").Replace("[VALUE_01]", currentSheet.bingo_sheet_lv.ToString());

		// These flags are computed before currentSheetID is overwritten below.
		bool initialized    = (this.currentSheetID == -1);
		// True when every prize has button_type 2.
		bool clearPopupShow = currentSheet.bingo_sheet_prize_list.All(prize => prize.button_type == 2);
		bool sheetIdChanged = (this.currentSheetID != currentSheet.bingo_sheet_id);

		// The popup appears only on a refresh after the first display that stays on the same tab,
		// such as a claim reply. Example: a claim returns a new sheet id, so the popup shows and
		// the tiles are rebuilt.
		if (!initialized && !sheetTypeChanged)
		{
			if (clearPopupShow || sheetIdChanged)
			{
				UIManager.InstantiatePanel("Assets/Resources/Prefabs/Bingo/bingo_clear.prefab", "overlay");
				SeManager.PlaySE(SeManager.eSeName.Clear);
			}
		}

		this.currentSheetID = currentSheet.bingo_sheet_id;

		// On a same-sheet refresh the tiles are kept and only the rewards are rebuilt.
		if (initialized || sheetTypeChanged || sheetIdChanged)
			this.UpdateTiles(currentSheet.bingo_sheet_mass_list);

		this.UpdateRewards(currentSheet.bingo_sheet_prize_list);
	}
}
