/*
 * Builds sortable views over three arrays of owned records (mobile suits, pilots, supporters)
 * without reordering the arrays themselves. Initialize stores each array and fills a matching list
 * with the positions of its non-null entries. The Make*SortIndex methods then sort only those
 * position lists: each position is resolved back to its record and, via DataContext, to its master
 * data before a comparison delegate is called. Comparisons are composed by the Create*Comparison
 * factories, each of which checks one key and hands ties to the next delegate in the chain.
 * Derived classes read the sorted order from the index lists and fetch records through GetMS,
 * GetPL or GetSP.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class SortDataModel : ConnectBase {
	
	#region enum
	/// <summary>
	/// Direction flag shared by the Create*Comparison factories. SortOrderNum is the member count
	/// (2), not a direction. Any value other than Ascending takes the descending branch.
	/// </summary>
	public enum SortOrder {
		Ascending = 0, // 昇順 Ascending Level 1 to 5
		Descending = 1, // 降順 Descending Level 5 to 1
		SortOrderNum
	}
	#endregion
	#region delegate
	/// <summary>
	/// Compares an owned record pair together with their master data and returns a negative value
	/// when X sorts first and a positive one when Y does. Each factory below wraps one of these and
	/// puts a new key in front of it.
	/// </summary>
	protected delegate int MSComparison( SSvMobileSuit msX, SSvMobileSuit msY, SSvMobileSuitBaseData baseDataX, SSvMobileSuitBaseData baseDataY );
	protected delegate int PilotComparison( SSvPilot pilotX, SSvPilot pilotY, SSvPilotBaseData baseDataX, SSvPilotBaseData baseDataY );
	protected delegate int SupportComparison( SSvSupporter supportX, SSvSupporter supportY, SSvSupporterBaseData baseDataX, SSvSupporterBaseData baseDataY );
	#endregion

	#region variable
	/// <summary>
	/// Source arrays exactly as passed to Initialize. They are held by reference and never
	/// reordered, so positions stored in the index lists stay meaningful until an array is
	/// replaced.
	/// </summary>
	protected SSvMobileSuit[] msList;
	protected SSvPilot[] pilotList;
	protected SSvSupporter[] supportList;
	/// <summary>
	/// Each index list holds positions into its matching array for the non-null entries only. These
	/// lists, not the arrays, are what get sorted. Each stays null until its Create*SortIndex runs
	/// on a non-null array.
	/// </summary>
	protected List<int> msIndexList;
	protected List<int> pilotIndexList;
	protected List<int> supportIndexList;
	#endregion

	#region function

	#region Unity function
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public SortDataModel() {
	}

	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public SortDataModel( SSvMobileSuit[] msList, SSvPilot[] pilotList, SSvSupporter[] supportList ) {
		this.Initialize( msList, pilotList, supportList );
	}
	#endregion
	#region general function
	/// <summary>
	/// 初期化.
	/// </summary>
	public virtual void Initialize( SSvMobileSuit[] msList, SSvPilot[] pilotList, SSvSupporter[] supportList ) {
		// Each overload rebuilds only its own index list, so a caller can refresh one kind of
		// record without touching the other two.
		this.Initialize( msList );
		this.Initialize( pilotList );
		this.Initialize( supportList );
	}
	
	/// <summary>
	/// 初期化.
	/// </summary>
	public virtual void Initialize( SSvMobileSuit[] msList ) {
		// When msList is null, CreateMSSortIndex returns early, so any index list from an earlier
		// call is left as it was.
		this.msList = msList;
		// Query Dataとしてだけ作成:実データの操作は特にない.
		this.CreateMSSortIndex();
	}
	
	/// <summary>
	/// 初期化.
	/// </summary>
	public virtual void Initialize( SSvPilot[] pilotList ) {
		this.pilotList = pilotList;
		// Query Dataとしてだけ作成:実データの操作は特にない.
		CreatePilotSortIndex();
	}
	
	/// <summary>
	/// 初期化.
	/// </summary>
	public virtual void Initialize( SSvSupporter[] supportList ) {
		this.supportList = supportList;
		// Query Dataとしてだけ作成:実データの操作は特にない.
		CreateSupportSortIndex();
	}
	
	/// <summary>
	/// MSデータの要素数を返す(操作後).
	/// </summary>
	public int GetMSIndexCount() {
		// Counts only the entries that were non-null at initialization, so it can be smaller than
		// msList.Length. Returns 0 before any successful Initialize.
		return (this.msIndexList != null) ? this.msIndexList.Count : 0;
	}
	
	/// <summary>
	/// パイロットデータの要素数を返す(操作後).
	/// </summary>
	public int GetPilotIndexCount() {
		return (this.pilotIndexList != null) ? this.pilotIndexList.Count : 0;
	}
	
	/// <summary>
	/// サポーターデータの要素数を返す(操作後).
	/// </summary>
	public int GetSupportIndexCount() {
		return (this.supportIndexList != null) ? this.supportIndexList.Count : 0;
	}

	/// <summary>
	/// 該当IDの実データへの参照を返す.
	/// </summary>
	public SSvMobileSuit GetMS( int idx ) {
		// The bounds check turns an out-of-range position into null instead of an exception. The
		// sort lambdas treat a null as "equal" and return 0.
		if ( this.msList != null && idx >= 0 && idx < this.msList.Length ) {
			return this.msList[ idx ];
		}
		return null;
	}
	
	/// <summary>
	/// 該当IDの実データへの参照を返す.
	/// </summary>
	public SSvPilot GetPL( int idx ) {
		if ( this.pilotList != null && idx >= 0 && idx < this.pilotList.Length ) {
			return this.pilotList[ idx ];
		}
		return null;
	}
	
	/// <summary>
	/// 該当IDの実データへの参照を返す.
	/// </summary>
	public SSvSupporter GetSP( int idx ) {
		if ( this.supportList != null && idx >= 0 && idx < this.supportList.Length ) {
			return this.supportList[ idx ];
		}
		return null;
	}
	#endregion
	#region data sort function
	// -----------------------------------
	// メインのソートを作る
	protected void MakeMSSortIndex( MSComparison comp ) {
		// Does nothing if no index list exists. Only positions move. Pairs that compare as 0 have
		// no guaranteed relative order, because List.Sort is not stable.
		if ( this.msIndexList != null ) {
			// 「sort」アルゴリズムはquick sortを基盤とする.
			this.msIndexList.Sort( ( x, y ) => {
				// 実データの取得.
				SSvMobileSuit msData_x = this.GetMS( x );
				SSvMobileSuit msData_y = this.GetMS( y );
				if ( msData_x == null || msData_y == null ) {
					return 0;
				}
				// Master data is looked up by mid on every comparison. A record whose master data
				// is missing compares equal to everything, so it is not pushed to either end.
				SSvMobileSuitBaseData baseData_x = DataContext.GetMobileSuitBaseData( msData_x.mid );
				SSvMobileSuitBaseData baseData_y = DataContext.GetMobileSuitBaseData( msData_y.mid );
				if ( baseData_x == null || baseData_y == null ) {
					return 0;
				}
				
				return comp( msData_x, msData_y, baseData_x, baseData_y );
			});
		}
	}
	
	// -----------------------------------
	// メインのソートを作る
	protected void MakePilotSortIndex( PilotComparison comp ) {
		// Same flow as MakeMSSortIndex, with the master data looked up by pid.
		if ( this.pilotIndexList != null ) {
			// 「sort」アルゴリズムはquick sortを基盤とする.
			this.pilotIndexList.Sort( ( x, y ) => {
				// 実データの取得.
				SSvPilot pilotData_x = this.GetPL( x );
				SSvPilot pilotData_y = this.GetPL( y );
				if ( pilotData_x == null || pilotData_y == null ) {
					return 0;
				}
				SSvPilotBaseData baseData_x = DataContext.GetPilotBaseData( pilotData_x.pid );
				SSvPilotBaseData baseData_y = DataContext.GetPilotBaseData( pilotData_y.pid );
				if ( baseData_x == null || baseData_y == null ) {
					return 0;
				}
				
				return comp( pilotData_x, pilotData_y, baseData_x, baseData_y );
			});
		}
	}
	
	// -----------------------------------
	// メインのソートを作る
	protected void MakeSupportSortIndex( SupportComparison comp ) {
		// Same flow as MakeMSSortIndex, with the master data looked up by sid.
		if ( this.supportIndexList != null ) {
			// 「sort」アルゴリズムはquick sortを基盤とする.
			this.supportIndexList.Sort( ( x, y ) => {
				// 実データの取得.
				SSvSupporter supportData_x = this.GetSP( x );
				SSvSupporter supportData_y = this.GetSP( y );
				if ( supportData_x == null || supportData_y == null ) {
					return 0;
				}
				SSvSupporterBaseData baseData_x = DataContext.GetSupporterBaseData( supportData_x.sid );
				SSvSupporterBaseData baseData_y = DataContext.GetSupporterBaseData( supportData_y.sid );
				if ( baseData_x == null || baseData_y == null ) {
					return 0;
				}
				
				return comp( supportData_x, supportData_y, baseData_x, baseData_y );
			});
		}
	}

	// -----------------------------------
	// レアリティの比較
	protected MSComparison CreateMSRarityComparison( SortOrder order, MSComparison comp ) {
		// Returns a decorator that decides by its own key when the keys differ and otherwise
		// defers to comp. Chains are built inside-out, so the outermost call gives the primary
		// key. For example, CreateMSRarityComparison(Descending,
		// CreateMSLevelComparison(Ascending, DefaultMSComparison)) puts rarity 5 before rarity 3,
		// and within one rarity puts Lv 10 before Lv 40.
		return ( MSComparison ) (( msX, msY, baseDataX, baseDataY ) => {
			if ( baseDataX.rarity != baseDataY.rarity ) {
				if ( order == SortOrder.Ascending ) {
					return ( baseDataX.rarity < baseDataY.rarity ) ? -1 : 1;
				}
				else {
					// Descending only flips the direction test. With rarities 3 and 5, Ascending
					// returns -1 (3 first) and Descending returns 1 (5 first).
					return ( baseDataX.rarity > baseDataY.rarity ) ? -1 : 1;
				}
			}
			// comp is called without a null check on every tie, so each chain must end in a real
			// delegate such as DefaultMSComparison.
			return comp( msX, msY, baseDataX, baseDataY );
		});
	}
	/// <summary>
	/// レアリティの比較
	protected PilotComparison CreatePilotRarityComparison( SortOrder order, PilotComparison comp ) {
		return ( PilotComparison ) (( pilotX, pilotY, baseDataX, baseDataY ) => {
			if ( baseDataX.rarity != baseDataY.rarity ) {
				if ( order == SortOrder.Ascending ) {
					return ( baseDataX.rarity < baseDataY.rarity ) ? -1 : 1;
				}
				else {
					return ( baseDataX.rarity > baseDataY.rarity ) ? -1 : 1;
				}
			}
			return comp( pilotX, pilotY, baseDataX, baseDataY );
		});
	}
	/// <summary>
	/// レアリティの比較
	protected SupportComparison CreateSupportRarityComparison( SortOrder order, SupportComparison comp ) {
		return ( SupportComparison ) (( supportX, supportY, baseDataX, baseDataY ) => {
			if ( baseDataX.rarity != baseDataY.rarity ) {
				if ( order == SortOrder.Ascending ) {
					return ( baseDataX.rarity < baseDataY.rarity ) ? -1 : 1;
				}
				else {
					return ( baseDataX.rarity > baseDataY.rarity ) ? -1 : 1;
				}
			}
			return comp( supportX, supportY, baseDataX, baseDataY );
		});
	}

	// -----------------------------------
	// 種別の比較
	protected MSComparison CreateMSRaceComparison( SortOrder order, MSComparison comp ) {
		return ( MSComparison ) (( msX, msY, baseDataX, baseDataY ) => {
			if ( baseDataX.race != baseDataY.race ) {
				if ( order == SortOrder.Ascending ) {
					return ( baseDataX.race < baseDataY.race ) ? -1 : 1;
				}
				else {
					return ( baseDataX.race > baseDataY.race ) ? -1 : 1;
				}
			}
			return comp( msX, msY, baseDataX, baseDataY );
		});
	}
	/// <summary>
	/// 種別の比較
	protected PilotComparison CreatePilotRaceComparison( SortOrder order, PilotComparison comp ) {
		return ( PilotComparison ) (( pilotX, pilotY, baseDataX, baseDataY ) => {
			if ( baseDataX.race != baseDataY.race ) {
				if ( order == SortOrder.Ascending ) {
					return ( baseDataX.race < baseDataY.race ) ? -1 : 1;
				}
				else {
					return ( baseDataX.race > baseDataY.race ) ? -1 : 1;
				}
			}
			return comp( pilotX, pilotY, baseDataX, baseDataY );
		});
	}
	/// <summary>
	/// 種別の比較
	protected SupportComparison CreateSupportRaceComparison( SortOrder order, SupportComparison comp ) {
		return ( SupportComparison ) (( supportX, supportY, baseDataX, baseDataY ) => {
			// The supporter variant orders by the master-data color field rather than by race.
			if ( baseDataX.color != baseDataY.color ) {
				if ( order == SortOrder.Ascending ) {
					return ( baseDataX.color < baseDataY.color ) ? -1 : 1;
				}
				else {
					return ( baseDataX.color > baseDataY.color ) ? -1 : 1;
				}
			}
			return comp( supportX, supportY, baseDataX, baseDataY );
		});
	}
	
	// -----------------------------------
	// コストの比較
	protected MSComparison CreateMSCostComparison( SortOrder order, MSComparison comp ) {
		return ( MSComparison ) (( msX, msY, baseDataX, baseDataY ) => {
			if ( baseDataX.cost != baseDataY.cost ) {
				if ( order == SortOrder.Ascending ) {
					return ( baseDataX.cost < baseDataY.cost ) ? -1 : 1;
				}
				else {
					return ( baseDataX.cost > baseDataY.cost ) ? -1 : 1;
				}
			}
			return comp( msX, msY, baseDataX, baseDataY );
		});
	}

	// -----------------------------------
	// レベルの比較
	protected MSComparison CreateMSLevelComparison( SortOrder order, MSComparison comp ) {
		return ( MSComparison ) (( msX, msY, baseDataX, baseDataY ) => {
			// Level comes from the owned record rather than master data, so two copies of the same
			// unit can differ on this key.
			if ( msX.lv != msY.lv ) {
				if ( order == SortOrder.Ascending ) {
					return ( msX.lv < msY.lv ) ? -1 : 1;
				}
				else {
					return ( msX.lv > msY.lv ) ? -1 : 1;
				}
			}
			return comp( msX, msY, baseDataX, baseDataY );
		});
	}
	/// <summary>
	/// レベルの比較
	protected PilotComparison CreatePilotLevelComparison( SortOrder order, PilotComparison comp ) {
		return ( PilotComparison ) (( pilotX, pilotY, baseDataX, baseDataY ) => {
			if ( pilotX.lv != pilotY.lv ) {
				if ( order == SortOrder.Ascending ) {
					return ( pilotX.lv < pilotY.lv ) ? -1 : 1;
				}
				else {
					return ( pilotX.lv > pilotY.lv ) ? -1 : 1;
				}
			}
			return comp( pilotX, pilotY, baseDataX, baseDataY );
		});
	}
	/// <summary>
	/// レベルの比較
	protected SupportComparison CreateSupporterLevelComparison( SortOrder order, SupportComparison comp ) {
		return ( SupportComparison ) (( supportX, supportY, baseDataX, baseDataY ) => {
			if ( supportX.lv != supportY.lv ) {
				if ( order == SortOrder.Ascending ) {
					return ( supportX.lv < supportY.lv ) ? -1 : 1;
				}
				else {
					return ( supportX.lv > supportY.lv ) ? -1 : 1;
				}
			}
			return comp( supportX, supportY, baseDataX, baseDataY );
		});
	}

	// -----------------------------------
	// HPの比較
	protected MSComparison CreateMSHpComparison( SortOrder order, MSComparison comp ) {
		return ( MSComparison ) (( msX, msY, baseDataX, baseDataY ) => {
			if ( msX.cur_hp != msY.cur_hp ) {
				if ( order == SortOrder.Ascending ) {
					return ( msX.cur_hp < msY.cur_hp ) ? -1 : 1;
				}
				else {
					return ( msX.cur_hp > msY.cur_hp ) ? -1 : 1;
				}
			}
			return comp( msX, msY, baseDataX, baseDataY );
		});
	}
	/// <summary>
	/// HPの比較
	protected PilotComparison CreatePilotHpComparison( SortOrder order, PilotComparison comp ) {
		return ( PilotComparison ) (( pilotX, pilotY, baseDataX, baseDataY ) => {
			if ( pilotX.cur_hp != pilotY.cur_hp ) {
				if ( order == SortOrder.Ascending ) {
					return ( pilotX.cur_hp < pilotY.cur_hp ) ? -1 : 1;
				}
				else {
					return ( pilotX.cur_hp > pilotY.cur_hp ) ? -1 : 1;
				}
			}
			return comp( pilotX, pilotY, baseDataX, baseDataY );
		});
	}
	/// <summary>
	/// スタミナの比較
	protected SupportComparison CreateSupportHpComparison( SortOrder order, SupportComparison comp ) {
		return ( SupportComparison ) (( supportX, supportY, baseDataX, baseDataY ) => {
			// The supporter variant orders by stamina, not by cur_hp.
			if ( supportX.stamina != supportY.stamina ) {
				if ( order == SortOrder.Ascending ) {
					return ( supportX.stamina < supportY.stamina ) ? -1 : 1;
				}
				else {
					return ( supportX.stamina > supportY.stamina ) ? -1 : 1;
				}
			}
			return comp( supportX, supportY, baseDataX, baseDataY );
		});
	}

	// -----------------------------------
	// 格闘攻撃力の比較
	protected MSComparison CreateMSNearAttackComparison( SortOrder order, MSComparison comp ) {
		return ( MSComparison ) (( msX, msY, baseDataX, baseDataY ) => {
			// Each stat key is the sum of the _e3 field and its _b_e3 field. For example, atkn_e3
			// 1200 plus atkn_b_e3 300 gives 1500, which comes before 1400 in Descending order.
			var compX = msX.atkn_e3 + msX.atkn_b_e3;
			var compY = msY.atkn_e3 + msY.atkn_b_e3;
			if ( compX != compY ) {
				if ( order == SortOrder.Ascending ) {
					return ( compX < compY ) ? -1 : 1;
				}
				else {
					return ( compX > compY ) ? -1 : 1;
				}
			}
			return comp( msX, msY, baseDataX, baseDataY );
		});
	}
	/// <summary>
	/// 格闘攻撃力の比較
	protected PilotComparison CreatePilotNearAttackComparison( SortOrder order, PilotComparison comp ) {
		return ( PilotComparison ) (( pilotX, pilotY, baseDataX, baseDataY ) => {
			var compX = pilotX.atkn_e3 + pilotX.atkn_b_e3;
			var compY = pilotY.atkn_e3 + pilotY.atkn_b_e3;
			if ( compX != compY ) {
				if ( order == SortOrder.Ascending ) {
					return ( compX < compY ) ? -1 : 1;
				}
				else {
					return ( compX > compY ) ? -1 : 1;
				}
			}
			return comp( pilotX, pilotY, baseDataX, baseDataY );
		});
	}
	// -----------------------------------
	// 射撃攻撃力の比較
	protected MSComparison CreateMSFarAttackComparison( SortOrder order, MSComparison comp ) {
		return ( MSComparison ) (( msX, msY, baseDataX, baseDataY ) => {
			var compX = msX.atkf_e3 + msX.atkf_b_e3;
			var compY = msY.atkf_e3 + msY.atkf_b_e3;
			if ( compX != compY ) {
				if ( order == SortOrder.Ascending ) {
					return ( compX < compY ) ? -1 : 1;
				}
				else {
					return ( compX > compY ) ? -1 : 1;
				}
			}
			return comp( msX, msY, baseDataX, baseDataY );
		});
	}
	/// <summary>
	/// 射撃攻撃力の比較
	protected PilotComparison CreatePilotFarAttackComparison( SortOrder order, PilotComparison comp ) {
		return ( PilotComparison ) (( pilotX, pilotY, baseDataX, baseDataY ) => {
			var compX = pilotX.atkf_e3 + pilotX.atkf_b_e3;
			var compY = pilotY.atkf_e3 + pilotY.atkf_b_e3;
			if ( compX != compY ) {
				if ( order == SortOrder.Ascending ) {
					return ( compX < compY ) ? -1 : 1;
				}
				else {
					return ( compX > compY ) ? -1 : 1;
				}
			}
			return comp( pilotX, pilotY, baseDataX, baseDataY );
		});
	}

	// -----------------------------------
	// 防御力の比較
	protected MSComparison CreateMSDefenseComparison( SortOrder order, MSComparison comp ) {
		return ( MSComparison ) (( msX, msY, baseDataX, baseDataY ) => {
			var compX = msX.def_e3 + msX.def_b_e3;
			var compY = msY.def_e3 + msY.def_b_e3;
			if ( compX != compY ) {
				if ( order == SortOrder.Ascending ) {
					return ( compX < compY ) ? -1 : 1;
				}
				else {
					return ( compX > compY ) ? -1 : 1;
				}
			}

			return comp( msX, msY, baseDataX, baseDataY );
		});
	}
	/// <summary>
	/// 防御力の比較
	protected PilotComparison CreatePilotDefenseComparison( SortOrder order, PilotComparison comp ) {
		return ( PilotComparison ) (( pilotX, pilotY, baseDataX, baseDataY ) => {
			var compX = pilotX.def_e3 + pilotX.def_b_e3;
			var compY = pilotY.def_e3 + pilotY.def_b_e3;
			if ( compX != compY ) {
				if ( order == SortOrder.Ascending ) {
					return ( compX < compY ) ? -1 : 1;
				}
				else {
					return ( compX > compY ) ? -1 : 1;
				}
			}
			return comp( pilotX, pilotY, baseDataX, baseDataY );
		});
	}

	// -----------------------------------
	// 攻城力の比較
	protected MSComparison CreateMSSiegeComparison( SortOrder order, MSComparison comp ) {
		return ( MSComparison ) (( msX, msY, baseDataX, baseDataY ) => {
			var compX = msX.sie_e3 + msX.sie_b_e3;
			var compY = msY.sie_e3 + msY.sie_b_e3;
			if ( compX != compY ) {
				if ( order == SortOrder.Ascending ) {
					return ( compX < compY ) ? -1 : 1;
				}
				else {
					return ( compX > compY ) ? -1 : 1;
				}
			}
			return comp( msX, msY, baseDataX, baseDataY );
		});
	}

	// -----------------------------------
	// 機動力の比較
	protected MSComparison CreateMSAgilityComparison( SortOrder order, MSComparison comp ) {
		return ( MSComparison ) (( msX, msY, baseDataX, baseDataY ) => {
			var compX = msX.agi_e3 + msX.agi_b_e3;
			var compY = msY.agi_e3 + msY.agi_b_e3;
			if ( compX != compY ) {
				if ( order == SortOrder.Ascending ) {
					return ( compX < compY ) ? -1 : 1;
				}
				else {
					return ( compX > compY ) ? -1 : 1;
				}
			}
			return comp( msX, msY, baseDataX, baseDataY );
		});
	}
	/// <summary>
	/// 機動力の比較
	protected PilotComparison CreatePilotAgilityComparison( SortOrder order, PilotComparison comp ) {
		return ( PilotComparison ) (( pilotX, pilotY, baseDataX, baseDataY ) => {
			var compX = pilotX.agi_e3 + pilotX.agi_b_e3;
			var compY = pilotY.agi_e3 + pilotY.agi_b_e3;
			if ( compX != compY ) {
				if ( order == SortOrder.Ascending ) {
					return ( compX < compY ) ? -1 : 1;
				}
				else {
					return ( compX > compY ) ? -1 : 1;
				}
			}
			return comp( pilotX, pilotY, baseDataX, baseDataY );
		});
	}
	// -----------------------------------
	// 知力の比較
	protected MSComparison CreateMSIntelliComparison( SortOrder order, MSComparison comp ) {
		return ( MSComparison ) (( msX, msY, baseDataX, baseDataY ) => {
			var compX = msX.ini_e3 + msX.ini_b_e3;
			var compY = msY.ini_e3 + msY.ini_b_e3;
			if ( compX != compY ) {
				if ( order == SortOrder.Ascending ) {
					return ( compX < compY ) ? -1 : 1;
				}
				else {
					return ( compX > compY ) ? -1 : 1;
				}
			}
			return comp( msX, msY, baseDataX, baseDataY );
		});
	}
	/// <summary>
	/// 知力の比較
	protected PilotComparison CreatePilotIntelliComparison( SortOrder order, PilotComparison comp ) {
		return ( PilotComparison ) (( pilotX, pilotY, baseDataX, baseDataY ) => {
			var compX = pilotX.ini_e3 + pilotX.ini_b_e3;
			var compY = pilotY.ini_e3 + pilotY.ini_b_e3;
			if ( compX != compY ) {
				if ( order == SortOrder.Ascending ) {
					return ( compX < compY ) ? -1 : 1;
				}
				else {
					return ( compX > compY ) ? -1 : 1;
				}
			}
			return comp( pilotX, pilotY, baseDataX, baseDataY );
		});
	}

 	// -----------------------------------
	// 撃墜数の比較(MS限定)
	protected MSComparison CreateMSDefeatComparison( SortOrder order, MSComparison comp ) {
		return ( MSComparison ) (( msX, msY, baseDataX, baseDataY ) => {
			// Orders by the stamina field of the mobile-suit record.
			if ( msX.stamina != msY.stamina ) {
				if ( order == SortOrder.Ascending ) {
					return ( msX.stamina < msY.stamina ) ? -1 : 1;
				}
				else {
					return ( msX.stamina > msY.stamina ) ? -1 : 1;
				}
			}
			return comp( msX, msY, baseDataX, baseDataY );
		});
	}
	
	// -----------------------------------
	// デフォルトの比較関数
	protected int DefaultMSComparison( SSvMobileSuit msX, SSvMobileSuit msY, SSvMobileSuitBaseData baseDataX, SSvMobileSuitBaseData baseDataY ) {
		// mid昇順
		if ( msX.mid != msY.mid ) {
			// Groups records by mid ascending first. The remaining keys only separate records that
			// share a mid.
			return ( msX.mid < msY.mid ) ? -1 : 1;
		}
		// 既定: Lv > 武装Lv1 > 武装Lv2 > 武装Lv3 > uid
		if ( msX.lv != msY.lv ) {
			// Within one mid, higher level comes first. The default comparisons take no SortOrder,
			// so this direction is fixed.
			return ( msX.lv > msY.lv ) ? -1 : 1;
		}
		// Compares the first three skl levels in turn, higher first. A missing array or slot
		// counts as 0, so skills [5,3] rank above [5,2,9] but below [5,3,1].
		for ( var i = 0; i < 3; ++i ) {
			var cmpX = ( msX.skl != null && i < msX.skl.Length ) ? msX.skl[ i ].lv : 0;
			var cmpY = ( msY.skl != null && i < msY.skl.Length ) ? msY.skl[ i ].lv : 0;
			if ( cmpX != cmpY ) {
				return ( cmpX > cmpY ) ? -1 : 1;
			}
		}
		// Final tiebreak is uid ascending. Every path of this method returns -1 or 1, never 0.
		return ( msX.uid < msY.uid ) ? -1 : 1;
	}
	/// <summary>
	/// デフォルトの比較関数
	protected int DefaultPilotComparison( SSvPilot pilotX, SSvPilot pilotY, SSvPilotBaseData baseDataX, SSvPilotBaseData baseDataY ) {
		// pid昇順
		if ( pilotX.pid != pilotY.pid ) {
			// Same layout as the mobile-suit default: pid ascending, then lv and abi.lv
			// descending, then uid ascending. abi must be non-null on both records.
			return ( pilotX.pid < pilotY.pid ) ? -1 : 1;
		}
		// 既定: Lv > アビLv > uid
		if ( pilotX.lv != pilotY.lv ) {
			return ( pilotX.lv > pilotY.lv ) ? -1 : 1;
		}
		if ( pilotX.abi.lv != pilotY.abi.lv ) {
			return ( pilotX.abi.lv > pilotY.abi.lv ) ? -1 : 1;
		}
		return ( pilotX.uid < pilotY.uid ) ? -1 : 1;
	}
	/// <summary>
	/// デフォルトの比較関数
	protected int DefaultSupportComparison( SSvSupporter supportX, SSvSupporter supportY, SSvSupporterBaseData baseDataX, SSvSupporterBaseData baseDataY ) {
		// sid昇順
		if ( supportX.sid != supportY.sid ) {
			// Supporters have only two default keys: sid ascending, then uid ascending.
			return ( supportX.sid < supportY.sid ) ? -1 : 1;
		}
		return ( supportX.uid < supportY.uid ) ? -1 : 1;
	}
	#endregion
	#region Query Data 作る
	/// <summary>
	/// MSのQuery Dataを作る.
	/// </summary>
	protected void CreateMSSortIndex() {
		if ( this.msList == null ) {
			return;
		}
		
		// Capacity is the full array length. Null slots are skipped, so positions are stored only
		// for real records and start out in array order.
		this.msIndexList = new List<int>( msList.Length );
		for ( var i = 0; i < msList.Length; ++i ) {
			if ( msList[ i ] != null ) {
				this.msIndexList.Add( i );
			}
		}
	}
	
	/// <summary>
	/// パイロットのQuery Dataを作る.
	/// </summary>
	protected void CreatePilotSortIndex() {
		if ( this.pilotList == null ) {
			return;
		}
		
		this.pilotIndexList = new List<int>( this.pilotList.Length );
		for ( var i = 0; i < this.pilotList.Length; ++i ) {
			if ( this.pilotList[ i ] != null ) {
				this.pilotIndexList.Add( i );
			}
		}
	}
	
	/// <summary>
	/// サポーターのQuery Dataを作る.
	/// </summary>
	protected void CreateSupportSortIndex() {
		if ( this.supportList == null ) {
			return;
		}
		
		this.supportIndexList = new List<int>( this.supportList.Length );
		for ( var i = 0; i < this.supportList.Length; ++i ) {
			if ( this.supportList[ i ] != null ) {
				this.supportIndexList.Add( i );
			}
		}
	}

	#endregion

	#endregion
}
