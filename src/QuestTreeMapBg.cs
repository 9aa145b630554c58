/*
 * Builds a two-layer parallax background for the quest tree map: a back layer and a front layer,
 * each a MapBg that tiles one texture horizontally in pages around the scroll position. Create
 * makes the camera and the panel when the UI group does not yet exist, and otherwise returns the
 * existing singleton. Init must follow Create: it binds the draggable panel, clears any earlier
 * layers and builds new ones from the stage's PicId. SynchroPosition then hands each scroll
 * position to both layers. Each layer scales the position by its own speed, shifts its container,
 * and creates or destroys pages so that only pages near the current one exist.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class QuestTreeMapBg : SingletonBase<QuestTreeMapBg>
{
	public static readonly string UIGroupName = "quest_tree_map_bg";
	public static readonly string CAMERA_LAYER_NAME = "scroll_01";
	public static readonly int CAMERA_DEPTH = 13;
	private static readonly string PREFAB_PATH = "Assets/Resources/Prefabs/Quest/quest_tree_map_bg.prefab";
	private static readonly string DEFAULT_PIC_ID = "main";
	private readonly string BG_BACK_TEXTURE_DIR_PATH = "Assets/Resources/Textures/Quest/Bg/";
	private readonly string BG_BACK_TEXTURE_PREFIX = "bg_";
	private readonly string BG_BACK_TEXTURE_EXTENTION = ".png";
	private readonly Vector2 BG_TEXTURE_SIZE = new Vector2(1024, 1024);
	private readonly Vector2 BG_TEXTURE_OFFSET = new Vector2(0, 30);
	private readonly int BG_TEXTURE_DEPTH = -5;
	/// <summary>
	/// The back layer moves 1:1 with the map, while the front layer's 1.3 horizontal speed makes it
	/// slide 30% faster, giving the parallax.
	/// </summary>
	private readonly Vector2 BG_TEXTURE_VELOCITY = Vector2.one;
	/// <summary>
	/// A range of 3 keeps seven pages: the current page plus three on each side.
	/// </summary>
	private readonly int BG_TEXTURE_RANGE = 3;
	private readonly string BG_FRONT_TEXTURE_DIR_PATH = "Assets/Resources/Textures/Quest/Bg/";
	private readonly string BG_FRONT_TEXUTRE_PREFIX = "front_";
	private readonly string BG_FRONT_TEXTURE_EXTENTION = ".png";
	private readonly Vector2 FRONT_TEXTURE_SIZE = new Vector2(1024, 256);
	/// <summary>
	/// This field is never assigned, so it stays 0 and the front layer's depth is above the back
	/// layer's -5.
	/// </summary>
	private readonly int FRONT_TEXTURE_DEPTH;
	private readonly Vector2 FRONT_TEXTURE_OFFSET = new Vector2(0, -260);
	private readonly Vector2 FRONT_TEXTURE_VELOCITY = new Vector2(1.3f, 1);
	private readonly int FRONT_TEXTURE_RANGE = 3;

	[SerializeField]
	private Transform bgsRoot;
	private UIPanel draggablePanel;
	private Camera uiCamera;
	private List<MapBg> currentMapBgList;

	public Camera Camera
	{
		get { return uiCamera; }
	}

	private Vector2 MapPosition
	{
		get
		{
			var pos = draggablePanel.transform.localPosition;
			return new Vector2(pos.x, pos.y);
		}
	}

	private Transform MapTransform
	{
		get { return draggablePanel.transform; }
	}

	protected override void OnSingletonAwake()
	{
	}

	private void Start()
	{
	}

	private void LateUpdate()
	{
	}

	/// <summary>
	/// 作成
	/// </summary>
	public static QuestTreeMapBg Create()
	{
		if (UIManager.IsExist(UIGroupName))
		{
			// When the group already exists, no second camera or panel is created.
			return Instance;
		}

		UIManager.CreateCamera(CAMERA_LAYER_NAME, CAMERA_DEPTH);

		QuestTreeMapBg instance = null;
		UIManager.BeginGroup(UIGroupName);
		// The panel is instantiated between BeginGroup and EndGroup for UIGroupName, the same name
		// that Create checks with IsExist.
		instance = UIManager.InstantiatePanel(PREFAB_PATH, CAMERA_LAYER_NAME).GetComponent<QuestTreeMapBg>();
		UIManager.EndGroup();
		return instance;
	}

	public void Init(QuestTreeMapStage stage, UIPanel draggablePanel)
	{
		this.draggablePanel = draggablePanel;
		uiCamera = UIManager.GetCamera(CAMERA_LAYER_NAME);

		if (currentMapBgList != null)
		{
			// Destroys the previous layers' containers so that a repeated Init does not stack
			// backgrounds.
			OperateOnMapBgs(currentMapBgList, bg => bg.Clear());
		}

		var backBg = new MapBg(bgsRoot, GetBgTexturePathFromStage(stage), BG_TEXTURE_SIZE, BG_TEXTURE_OFFSET, BG_TEXTURE_DEPTH, BG_TEXTURE_VELOCITY, BG_TEXTURE_RANGE);
		var frontBg = new MapBg(bgsRoot, GetFrontTexturePathFromStage(stage), FRONT_TEXTURE_SIZE, FRONT_TEXTURE_OFFSET, FRONT_TEXTURE_DEPTH, FRONT_TEXTURE_VELOCITY, FRONT_TEXTURE_RANGE);
		currentMapBgList = new List<MapBg> { backBg, frontBg };

		OperateOnMapBgs(currentMapBgList, bg =>
		{
			bg.Init();
			// Placing the layers at the panel's current local position lines them up with the map
			// before the first SynchroPosition call.
			bg.Move(MapPosition);
		});
	}

	public void SynchroPosition(Vector2 position)
	{
		// Init must have run first; before that currentMapBgList is null and this throws.
		OperateOnMapBgs(currentMapBgList, bg => bg.Move(position));
	}

	private void OperateOnMapBgs(List<MapBg> mapBgList, Action<MapBg> op)
	{
		foreach (var mapBg in mapBgList)
		{
			op(mapBg);
		}
	}

	private string GetFrontTexturePathFromStage(QuestTreeMapStage stage)
	{
		if (string.IsNullOrEmpty(stage.PicId))
		{
			// Writes the default back into the stage itself, so with an empty PicId the path
			// becomes "Assets/Resources/Textures/Quest/Bg/front_main.png".
			stage.PicId = DEFAULT_PIC_ID;
		}
		var sb = new StringBuilder();
		sb.Append(BG_FRONT_TEXTURE_DIR_PATH);
		sb.Append(BG_FRONT_TEXUTRE_PREFIX);
		sb.Append(stage.PicId);
		sb.Append(BG_FRONT_TEXTURE_EXTENTION);
		return sb.ToString();
	}

	private string GetBgTexturePathFromStage(QuestTreeMapStage stage)
	{
		// Same fallback as the front path; an empty PicId gives ".../bg_main.png".
		if (string.IsNullOrEmpty(stage.PicId))
		{
			stage.PicId = DEFAULT_PIC_ID;
		}
		var sb = new StringBuilder();
		sb.Append(BG_BACK_TEXTURE_DIR_PATH);
		sb.Append(BG_BACK_TEXTURE_PREFIX);
		sb.Append(stage.PicId);
		sb.Append(BG_BACK_TEXTURE_EXTENTION);
		return sb.ToString();
	}

	/// <summary>
	/// One scrolling layer: a container under bgRoot holding UITexture pages keyed by page index,
	/// each page the width of enough textures to cover the screen.
	/// </summary>
	private class MapBg
	{
		private readonly string SHADER_NAME = "Unlit/Transparent Colored";
		private const int DEFAULT_PAGE_RANGE = 2;

		private Transform bgRoot;
		private GameObject bgContainer;
		private string texturePath;
		private Texture2D texture;
		private Vector2 textureSize;
		private Vector2 texturePositionOffset;
		private int range;
		private int depth;
		private int numberOfTexturesPerPage;
		private float _pageWidth;

		private Dictionary<int, List<UITexture>> pageTexturesDict;

		private Vector2 speed = Vector2.one;
		private Vector2 position = Vector2.zero;

		public MapBg(Transform root, string texturePath, Vector2 size, int depth)
			: this(root, texturePath, size, Vector2.zero, depth, DEFAULT_PAGE_SPEED, DEFAULT_PAGE_RANGE) { }
		
		public MapBg(Transform root, string texturePath, Vector2 size, Vector2 offset, int depth, Vector2 speed, int range)
		{
			this.bgRoot = root;
			this.texturePath = texturePath;
			this.textureSize = size;
			this.texturePositionOffset = offset;
			this.depth = depth;
			this.position = Vector2.zero;
			this.speed = speed;
			this.range = range;
			// Screen.width is read once here, and the division is in floats: a 1920-pixel screen
			// with 1024-wide textures gives ceil(1.875) = 2 textures per page, so each page is
			// 2048 wide.
			this.numberOfTexturesPerPage = Mathf.CeilToInt(Screen.width / textureSize.x);
			this._pageWidth = this.numberOfTexturesPerPage * textureSize.x;
			pageTexturesDict = new Dictionary<int, List<UITexture>>();
		}

		private static readonly Vector2 DEFAULT_PAGE_SPEED = Vector2.one;

		private float PageWidth
		{
			get { return _pageWidth; }
		}

		private int CurrentPage
		{
			// Floors rather than truncates, so negative positions give negative pages: x = -100
			// with a 2048 page width is page -1.
			get { return Mathf.FloorToInt(position.x / PageWidth); }
		}

		public void Init()
		{
			bgContainer = new GameObject();
			this.bgContainer.transform.parent = bgRoot;
			bgContainer.layer = bgRoot.gameObject.layer;
			bgContainer.transform.localPosition = Vector3.zero;
			bgContainer.transform.localScale = Vector3.one;

			//テクスチャ読み込み
			texture = ResourceLoader.Load(texturePath) as Texture2D;

			// When the load fails, the container keeps its default name, and later pages are still
			// created, tinted black.
			if (texture == null)
			{
				return;
			}

			this.bgContainer.name = string.Format("bg_root_{0}", texture.name);
		}

		public void Clear()
		{
			// Destroying the container also removes every page texture under it, so only the
			// dictionary needs resetting.
			GameObject.Destroy(bgContainer);
			pageTexturesDict =
				new Dictionary<int, List<UITexture>>();
		}

		public void MoveDelta(Vector2 delta)
		{
			position += delta;
			Move(position);
		}

		public void Move(Vector2 position)
		{
			// The stored position is already scaled: a map position of (1000, 50) with the front
			// speed (1.3, 1) becomes (1300, 50).
			this.position = new Vector2(position.x * speed.x, position.y * speed.y);
			MoveBgRoot(this.position);
			UpdateBgTextures(range);
		}

		/// <summary>
		/// bgRootの位置を移動
		/// </summary>
		private void MoveBgRoot(Vector2 position)
		{
			//カメラの位置は固定
			var pos = bgContainer.transform.localPosition;
			// Only x is negated; y is applied as is, and the container's z is kept.
			bgContainer.transform.localPosition = new Vector3(-position.x, position.y, pos.z);
		}

		/// <summary>
		/// ページ移動によって配置し直す
		/// </summary>
		/// <param name="range"></param>
		private void UpdateBgTextures(int range)
		{
			//表示範囲を計算
			int minPage = CurrentPage - range;
			// With x = 5000 and a page width of 2048, the current page is 2, so a range of 3 keeps
			// pages -1 through 5.
			int maxPage = CurrentPage + range;

			var offset = 0f;
			//表示範囲外のテクスチャを削除リストに格納
			var removingList = new List<int>();
			// Keys are collected first and removed afterwards, because removing entries from a
			// Dictionary while enumerating it throws.
			foreach (var item in pageTexturesDict)
			{
				int key = item.Key;
				if (key < minPage || key > maxPage)
				{
					removingList.Add(key);
				}
			}

			//削除リストのテクスチャを削除
			foreach (var page in removingList)
			{
				RemoveBgByList(pageTexturesDict[page]);
				pageTexturesDict.Remove(page);
			}

			//テクスチャを作成
			for (int i = minPage; i <= maxPage; i++)
			{
				//すでにそのページが作られていれば何もしない
				if (pageTexturesDict.ContainsKey(i))
				{
					continue;
				}
				// Only missing pages are built, so pages already in range are reused; offset is
				// always 0 here.
				pageTexturesDict[i] = CreateBgByPage(i, offset);
			}
		}

		/// <summary>
		/// 指定したページのテクスチャを作る
		/// </summary>
		/// <param name="page">Page.</param>
		/// <param name="offset">Offset.</param>
		private List<UITexture> CreateBgByPage(int page, float offset)
		{
			// Page 2 with a 2048 width starts at x = 4096, and its textures are named "bg_002_0",
			// "bg_002_1" and so on; page -1 gives "bg_-001_...".
			float posX = page * PageWidth + offset;
			var format = "bg_" + page.ToString("D3") + "_{0}";
			return LayBg(bgContainer, posX, numberOfTexturesPerPage, format);
		}
		/// <summary>
		/// リストで渡されたテクスチャ群を削除
		/// </summary>
		/// <param name="texList">Tex list.</param>
		private void RemoveBgByList(List<UITexture> texList)
		{
			foreach (var tex in texList)
			{
				GameObject.Destroy(tex.gameObject);
			}
		}
		/// <summary>
		/// 背景画像を敷き詰める
		/// </summary>
		/// <returns>The positions.</returns>
		/// <param name="root">Root.</param>
		/// <param name="posX">Position x.</param>
		/// <param name="num">Number of Bg.</param>
		private List<UITexture> LayBg(GameObject root, float posX, int num, string name)
		{
			var texList = new List<UITexture>();
			for (int i = 0; i < num; i++)
			{
				var tex = CreateBg(root, posX, string.Format(name, i));
				// Each texture is placed one texture width to the right of the previous one,
				// filling the page.
				posX += textureSize.x;
				texList.Add(tex);
			}
			return texList;
		}
		/// <summary>
		/// ROOTに背景を1枚追加
		/// </summary>
		/// <returns>The position.</returns>
		/// <param name="root">Root.</param>
		/// <param name="posX">Position x.</param>
		private UITexture CreateBg(GameObject root, float posX, string name)
		{
			// Converting the Vector2 offset to a Vector3 gives it z = 0.
			return CreateBg(root, posX, (UnityEngine.Vector3)texturePositionOffset, name);
		}
		/// <summary>
		/// ROOTに背景を1枚追加
		/// </summary>
		/// <returns>The position.</returns>
		/// <param name="root">Root.</param>
		/// <param name="posX">Position x.</param>
		private UITexture CreateBg(GameObject root, float posX, UnityEngine.Vector3 offset, string name)
		{
			//背景を作る
			var go = new GameObject();
			go.name = name;
			go.transform.parent = bgContainer.transform;
			go.layer = bgContainer.layer;
			go.transform.localPosition = new Vector3(posX, 0, 0) + offset;
			// The texture's pixel size is applied through the transform's scale.
			go.transform.localScale = new Vector3(this.textureSize.x, this.textureSize.y, 1);
			go.SetActive(true);

			var texture = go.AddComponent<UITexture>();
			texture.mainTexture = this.texture;
			texture.depth = depth;
			texture.shader = Shader.Find(SHADER_NAME);
			// When no texture was loaded, the quad is tinted black.
			texture.color = this.texture == null ? Color.black : Color.white;

			return texture;
		}
	}
}
