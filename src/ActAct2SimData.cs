/// <summary>
/// Keeps the running tallies of one simulated session: coin and item counts, six-slot arrays of
/// user IDs, continues, sorties, revivals and defeat points and counts, a 6×7 grid of equipped item
/// counts, elapsed time, combo state and pending resurrection info. The constructor only allocates
/// the arrays, so user_id starts at 0 and the resurrection fields hold their defaults. Init resets
/// every field, setting each user_id slot and res_resurrection_idx to -1 and res_resurrection to
/// NONE. Init's loop bounds 3, 6 and 7 are written out by hand and must match the sizes given in
/// the constructor.
/// </summary>
public class ActAct2SimData
{
	public ActAct2SimData()
	{
		item_count = new int[3];
		user_id = new int[6];
		continue_count = new int[6];
		skill_item_count = new int[6, 7];
		shutugeki = new int[6];
		revival_count = new int[6];
		gekiha_point = new int[6];
		gekiha_count = new int[6];
	}


	public void Init()
	{
		this.takara_count	= 0;										// タカラコインの数
		this.continue_myself = 0;
		this.continue_friend = 0;
		this.time			= 0.0f;
		this.max_combo		= 0;
		this.now_combo		= 0;
		this.combo_timer	= 0.0f;
		for(int i = 0; i < 3; i++){
			this.item_count[i] = 0;
		}
		for(int i = 0; i < 6; i++){
			this.user_id[i]					= -1;
			this.continue_count[i]			= 0;
			this.shutugeki[i]				= 0;
			this.revival_count[i]			= 0;
			this.gekiha_point[i]			= 0;
			this.gekiha_count[i]			= 0;
		}
		this.res_resurrection				= ACT_RES_RESURRECTION.NONE;					//復活情報
		this.res_resurrection_idx			= -1;
		this.res_resurrection_status		= 0;
		this.res_resurrection_no			= 0;
		for(int i = 0; i < 6; i++){
			for(int j = 0; j < 7; j++){
				this.skill_item_count[i, j] = 0;
			}
		}
	}


	// シュミレーションの値
	public int			takara_count;										// タカラコインの数
	public int[]		item_count;											// アイテムの数

	public int						continue_myself;							// 自分の回復はコンテニュー扱いにしない
	public int						continue_friend;

	public int[]					user_id;									// 出撃アルバイト
	public int[]					continue_count;								// 消費桜花

	public ACT_RES_RESURRECTION		res_resurrection;							//復活情報
	public int						res_resurrection_idx;
	public int						res_resurrection_status;
	public int						res_resurrection_no;

	public int[]					shutugeki;									// 出撃回数

	public int[,]					skill_item_count;							// 装備したミハシラアイテムの数

	public int[]					revival_count;								// 復活させた回数

	public float					time;										// 消費時間

	public int[]					gekiha_point;								// 撃破ポイント
	public int[]					gekiha_count;								// 撃破数

	public int max_combo;

	public int now_combo;

	public float combo_timer;
}
