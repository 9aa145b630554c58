/*
 * Displays one battle report row: text fields, win or lose marks, nation icons for both sides, and
 * an opened or unopened look. Each property writes straight to its widget and skips widgets that
 * are not assigned, reading back null or false in that case. Clicking the confirm button reports
 * the row's id, taken from the GameObject's name, through onConfirm.
 */
using UnityEngine;
using System;

public class ReportItemView : MonoBehaviour {
	public Action<int> onConfirm;

	[SerializeField]
	private UIEventListener confirmEvent;
	[SerializeField]
	private GameObject panelOn;
	[SerializeField]
	private GameObject panelOff;
	[SerializeField]
	private UISprite sprAttack;
	[SerializeField]
	private UISprite sprDefence;
	[SerializeField]
	private UISprite sprWin;
	[SerializeField]
	private UISprite sprLose;
	[SerializeField]
	private UITexture texPlayer;
	[SerializeField]
	private UITexture texEnemy;
	[SerializeField]
	private UILabel dispAlliance;
	[SerializeField]
	private UILabel dispPoint;
	[SerializeField]
	private UILabel dispArena;
	[SerializeField]
	private UILabel dispPlayerName;
	[SerializeField]
	private UILabel dispEnemyName;
	[SerializeField]
	private UILabel dispDateTime;

	public string AllianceName {
		get { return dispAlliance != null ? dispAlliance.text : null; }
		set {
			if( dispAlliance != null ) {
				dispAlliance.text = value;
			}
		}
	}

	public string Point {
		get { return dispPoint != null ? dispPoint.text : null; }
		set {
			if( dispPoint != null ) {
				dispPoint.text = value;
			}
		}
	}

	public string Arena {
		get { return dispArena != null ? dispArena.text : null; }
		set {
			if( dispArena != null ) {
				dispArena.text = value;
			}
		}
	}

	public string PlayerName {
		get { return dispPlayerName != null ? dispPlayerName.text : null; }
		set {
			if( dispPlayerName != null ) {
				dispPlayerName.text = value;
			}
		}
	}

	public string EnemyName {
		get { return dispEnemyName != null ? dispEnemyName.text : null; }
		set {
			if( dispEnemyName != null ) {
				dispEnemyName.text = value;
			}
		}
	}

	public string DateTime {
		get { return dispDateTime != null ? dispDateTime.text : null; }
		set {
			if( dispDateTime != null ) {
				dispDateTime.text = value;
			}
		}
	}

	public bool IsWin {
		// Reads only the win sprite, so the result is false when sprWin is missing, even if the
		// lose sprite is shown.
		get { return sprWin != null ? sprWin.gameObject.activeSelf : false; }
		set {
			// Once both marks are assigned, exactly one of them is shown.
			if( sprWin != null ) {
				sprWin.gameObject.SetActive( value );
			}
			if( sprLose != null ) {
				sprLose.gameObject.SetActive( !value );
			}
		}
	}

	public bool IsOpened {
		// True while panelOff is active, which is the state the setter's true branch produces.
		get { return panelOff != null ? panelOff.activeSelf : false; }
		set {
			// Unopened rows show panelOn with white text. Opened rows switch to panelOff and tint
			// every label with one fixed colour.
			if( value == false ) {
				if( panelOn != null ) { panelOn.SetActive( true ); }
				if( panelOff != null ) { panelOff.SetActive( false ); }
				if( dispAlliance != null ) { dispAlliance.color = Color.white; }
				if( dispPlayerName != null ) { dispPlayerName.color = Color.white; }
				if( dispEnemyName != null ) { dispEnemyName.color = Color.white; }
				if( dispPoint != null ) { dispPoint.color = Color.white; }
				if( dispDateTime != null ) { dispDateTime.color = Color.white; }
				if( dispArena != null ) { dispArena.color = Color.white; }
			} else {
				Color opened = new Color( ( 214f / 255f ), ( 239f / 255f ), ( 235f / 255f ) );
				if( panelOn != null ) { panelOn.SetActive( false ); }
				if( panelOff != null ) { panelOff.SetActive( true ); }
				if( dispAlliance != null ) { dispAlliance.color = opened; }
				if( dispPlayerName != null ) { dispPlayerName.color = opened; }
				if( dispEnemyName != null ) { dispEnemyName.color = opened; }
				if( dispPoint != null ) { dispPoint.color = opened; }
				if( dispDateTime != null ) { dispDateTime.color = opened; }
				if( dispArena != null ) { dispArena.color = opened; }
			}
		}
	}

	private void Awake() {
		if( confirmEvent != null ) {
			confirmEvent.onClick += delegate( GameObject go ) {
				if( onConfirm != null ) {
					// The name is parsed at click time, so whatever name the object has then is
					// used. int.Parse throws FormatException if the name is not an integer.
					int id = int.Parse( name );
					onConfirm( id );
				}
			};
		}
	}

	public void LoadPlayerNationTexture( int nationId ) {
		LoadNationTexture( texPlayer, nationId );
	}

	public void LoadEnemyNationTexture( int nationId ) {
		LoadNationTexture( texEnemy, nationId );
	}

	private void LoadNationTexture( UITexture tex, int id ) {
		// The d4 format pads the id to at least four digits, so nation 12 appends 0012 before
		// .png.
		TextureLoader.Set( tex, TextureUtil.Path.NATION_ICON, "em_ic_90000" + id.ToString( "d4" ) + ".png" );
	}
}
