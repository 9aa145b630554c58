/*
 * Runs the battle scene's on-screen frame. Initialize fills the team, alliance, unit and field
 * labels, tints nation colours, and initializes the director and stage. It then decides which
 * back, next and report buttons show. Playback speed is an index from 0 to 2 kept under a user
 * key: Start loads it, OnDestroy saves it, and every change goes through setSpeedCount, which
 * updates the label and sends the matching rate to the director and stage. Start uses m_Stage, so
 * Initialize must run before it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using UnityEngine;

public class BattleSceneComponent : MonoBehaviour
{
	/// <summary>
	/// Number of speed steps; ChangeSpeed wraps to 0 on reaching it, matching the three entries of
	/// c_RateArray.
	/// </summary>
	private const int c_SpeedCountMax = 3;

	public enum ButtonLabel
	{
		Back,
		Next,
	}

	public class Nations {
		public NationColored[] ColNation;
	}
	public Transform m_FrontTransform;
	public Transform m_BackButtonTransform;
	public BattleSceneDirector m_Director;
	public BattleSceneSubtitle m_Subtitle;
	public UILabel m_Turn;
	public UILabel m_ActorName;
	public UILabel m_FieldName;
	public UILabel m_SpeedName;
	public UILabel m_LeftTeamName;
	public UILabel m_RightTeamName;
	public UILabel m_LeftAllianceName;
	public UILabel m_RightAllianceName;
	public UILabel m_LeftUnitName;
	public UILabel m_RightUnitName;
	public UILabel m_BackButton;
	public UILabel m_ColosseumBackButton;
	public GameObject m_NextButton;
	public GameObject m_ReportButton;
	public GameObject m_ColossseumGo;
	public GameObject m_BackButtonGo;
	public NationColored[] m_NationColorLeft;
	public NationColored[] m_NationColorRight;
	public UISlicedSprite m_BackButtonSprite;

	private BattleSceneStage m_Stage;
	private BattleSceneScript.TeamSide m_PlayerTeamSide;
	private int m_SpeedCount;
	/// <summary>
	/// Playback rate for each speed index: 0 is 1x, 1 is 2x and 2 is 4x.
	/// </summary>
	private ReadOnlyCollection<float> c_RateArray
		= Array.AsReadOnly(new float[] {1f, 2f, 4f});
	/// <summary>
	/// Uniform scale of the enclosing UIRoot, read in Start; it stays 1 until then.
	/// </summary>
	private float m_RootScale = 1f;

	public Transform FrontTransform { get { return m_FrontTransform; } }
	public Transform RootTransform { get { return m_Stage.transform; } }
	public BattleSceneStage Stage { get { return m_Stage; } }
	public BattleSceneSubtitle Subtitle { get { return m_Subtitle; } }
	public BattleSceneScript.TeamSide PlayerTeamSide { get { return m_PlayerTeamSide; } }
	public int SpeedCount { get { return m_SpeedCount; } }
	public float RootScale { get { return m_RootScale; } }
	
	private void Start()
	{
		UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
		Vector3 scale = root.transform.localScale;
		// The UIRoot scale is uniform, so one axis is kept as the scalar.
		m_RootScale = scale.x;

		// The current count, 0 at this point, is the default when nothing was saved.
		int speedCount = SystemFunction.LoadUserInt("battle_scene_animation_speed", m_SpeedCount);
		setSpeedCount(speedCount);
	}

	private void OnDestroy()
	{
		// Saving here carries the chosen speed over to the next battle scene.
		SystemFunction.SaveUserInt("battle_scene_animation_speed", m_SpeedCount);

		destroyTutorialFinger();
	}
	
	public void Initialize(BattleSceneDataModel dataModel, BattleSceneStage stage, ButtonLabel buttonLabel, int eventMode)
	{
		m_Stage = stage;
		m_PlayerTeamSide = dataModel.PlayerTeamSide;
		
		// One localized template serves both sides, with [NAME_01] replaced by each alliance name.
		string tmpAllianceText = Localization.Localize("BATTLE_SCENE_ALLIANCE");
		m_LeftTeamName.text = dataModel.UserNameLeftSide;
		m_RightTeamName.text = dataModel.UserNameRightSide;
		m_LeftAllianceName.text = tmpAllianceText.Replace("[NAME_01]",dataModel.AllianceNameLeftSide);
		m_RightAllianceName.text = tmpAllianceText.Replace("[NAME_01]",dataModel.AllianceNameRightSide);
		m_LeftUnitName.text = dataModel.UnitNameLeftSide;
		m_RightUnitName.text = dataModel.UnitNameRightSide;

		m_FieldName.text = dataModel.FieldName;
		m_BackButton.text = Localization.Localize(buttonLabel == ButtonLabel.Back ? "OTHER_BUTTON_BACK" : "OTHER_BUTTON_NEXT");
		
		// In an attack report the attacker's nation colours the left side and the defender's the
		// right; other report types swap them. A nation id of 0 leaves that side's colours
		// unchanged.
		if (dataModel.CurReportType == GameDef.REPORT_TYPE_ATTACK)
		{
			if (dataModel.CurReportAtkNationId != 0)
			{
				foreach (NationColored nc in m_NationColorLeft)
				{
					nc.SetColor(dataModel.CurReportAtkNationId);
				}
			}
			if(dataModel.CurReportDefNationId != 0)
			{
				foreach (NationColored nc in m_NationColorRight)
				{
					nc.SetColor(dataModel.CurReportDefNationId);
				}
			}
		}
		else
		{
			if (dataModel.CurReportDefNationId != 0)
			{
				foreach (NationColored nc in m_NationColorLeft)
				{
					nc.SetColor(dataModel.CurReportDefNationId);
				}
			}
			if (dataModel.CurReportAtkNationId != 0)
			{
				foreach (NationColored nc in m_NationColorRight)
				{
					nc.SetColor(dataModel.CurReportAtkNationId);
				}
			}
		}
		m_Director.Initialize(dataModel);
		m_Stage.Initialize(dataModel);
		//コロシアム
		//コロシアムから対戦結果画面に遷移している場合
		if((eventMode == 3 || eventMode == 4 || eventMode == 2)
			&& !SceneManager.IsExistScene("report_detail")
			&& !SceneManager.IsPrevScene("colosseum_result"))
		{
			// Applies to event modes 2, 3 and 4 unless a report_detail scene exists or the
			// previous scene was colosseum_result; modes 3 and 4 also replace the field name with
			// the colosseum area name.
			m_ColossseumGo.SetActive(true);
			m_BackButtonGo.SetActive(false);
			//出撃結果
			if(eventMode == 3)
			{
				m_ColosseumBackButton.text = Localization.Localize("COLOSSEUM_BUTTON_SORTIE_RESULT");
				m_FieldName.text = Localization.Localize("COLOSSEUM_BATTLE_AREA_COLOSSEUM");
			}
			//対戦終了
			else if(eventMode == 4)
			{
				m_ColosseumBackButton.text = Localization.Localize("COLOSSEUM_BUTTON_BATTLE_END");
				m_FieldName.text = Localization.Localize("COLOSSEUM_BATTLE_AREA_COLOSSEUM");
			}
			//コロシアムの敵ユニット確認で遷移してきた時は戻るボタンは付けない
			else if(eventMode == 2)
			{
				object val;
				//先にコロシアムの敵ユニットから来てるかどうか
				if(SceneManager.CurrentScene.args.TryGetValue("is_from_unit", out val))
				{
					//コロシアムのユニット確認から来た場合
					if((bool)val)
					{
						m_ColossseumGo.SetActive(true);
						m_BackButtonGo.SetActive(false);
						//対戦終了
						m_ColosseumBackButton.text = Localization.Localize("COLOSSEUM_BUTTON_BATTLE_END");
						m_FieldName.text = Localization.Localize("BATTLE_SCENE_ENEMY_DISP");
					}
					//コロシアムの敵ユニット確認から来た場合じゃない場合は通常と同じ
					else
					{
						m_ColossseumGo.SetActive(false);
						m_BackButtonGo.SetActive(true);
					}
				}
				//コロシアムの敵ユニット確認から来た場合じゃない場合は通常と同じ
				else
				{
					m_ColossseumGo.SetActive(false);
					m_BackButtonGo.SetActive(true);
				}
			}
			//進むボタンの制御をここで行う
			if(dataModel.UpReportBattle != null)
			{
				m_NextButton.SetActive(true);
			}
			else
			{
				m_NextButton.SetActive(false);
			}
		}
		//フィールドから遷移してきた場合の戻るボタン制御
		//コロシアムのシーン遷移を行うたびにnullチェックも掛けておく
		else if (SingletonBase<SceneManager>.Instance != null && SceneManager.CurrentScene != null
			&& SceneManager.CurrentScene.args != null)
		{
			// This branch is reached only when the scene manager, the current scene and its args
			// all exist, so the lookup below cannot run on a missing scene.
			object val;
			//フィールドから来たかどうか
			if(SceneManager.CurrentScene.args.TryGetValue("is_from_field", out val))
			{
				if((bool)val)
				{
					// Coming from the field, the colosseum button object is reused as a red back
					// button, and the report button is shown.
					m_ColossseumGo.SetActive(true);
					m_BackButtonGo.SetActive(false);
					m_BackButtonSprite.spriteName = "btn_m_red";
					m_ColosseumBackButton.text = Localization.Localize("OTHER_BUTTON_BACK");
					m_ReportButton.SetActive(true);
					//進むボタンの制御をここで行う
					if(dataModel.UpReportBattle != null)
					{
						m_NextButton.SetActive(true);
					}
					else
					{
						m_NextButton.SetActive(false);
						// With the next button hidden, the report button moves into its place.
						m_ReportButton.transform.position = m_NextButton.transform.position;
					}
				}
				//フィールドから来た場合じゃない場合は通常と同じ
				else
				{
					m_ColossseumGo.SetActive(false);
					m_BackButtonGo.SetActive(true);
					m_ReportButton.SetActive(false);
				}
			}
			//フィールドから来た場合じゃない場合は通常と同じ
			else
			{
				m_ColossseumGo.SetActive(false);
				m_BackButtonGo.SetActive(true);
				m_ReportButton.SetActive(false);
			}
		}
		else
		{
			//デフォルトは戻るボタンを付ける
			m_ColossseumGo.SetActive(false);
			m_BackButtonGo.SetActive(true);
			m_ReportButton.SetActive(false);
		}
	}
	
	public void Play()
	{
		m_Director.Play();
	}
	
	public void Stop()
	{
		m_Director.Stop();
	}
	
	public void ChangeSpeed()
	{
		// Steps the speed through 0, 1, 2 and back to 0; e.g. from 2 the increment gives 3, which
		// wraps to 0 and restores rate 1, and m_SpeedCount holds 3 only until setSpeedCount
		// overwrites it.
		int speedCount = ++m_SpeedCount;
		if (speedCount >= c_SpeedCountMax)
		{
			speedCount = 0;
		}
		setSpeedCount(speedCount);
	}
	
	public void SetTurn(int turn)
	{
		// E.g. turn 5 puts 5 in place of [VALUE_01] in the BATTLE_SCENE_TURN text.
		m_Turn.text = Localization.Localize("BATTLE_SCENE_TURN").Replace("[VALUE_01]", turn.ToString());
	}
	
	public void SetActorName(string name)
	{
		m_ActorName.text = name;
	}
	
	public void SetupTutorial()
	{
		createTutorialFinger();
	}

	/// <summary>
	/// One index chooses both the label key and the rate, e.g. 1 gives BATTLE_SCENE_SPEED_1 and
	/// rate 2, so the label and the playback speed stay in step.
	/// </summary>
	private void setSpeedCount(int speedCount)
	{
		m_SpeedCount = speedCount;

		m_SpeedName.text = Localization.Localize("BATTLE_SCENE_SPEED_" + m_SpeedCount);

		float rate = c_RateArray[m_SpeedCount];
		m_Director.ApplyPlaybackRate(rate);
		m_Stage.ApplyPlaybackRate(rate);
	}

	private void createTutorialFinger()
	{
		// The finger points down on the overlay with offset (0, 80) relative to the back button
		// transform; OnDestroy removes it.
		TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.Down, new Vector2(0f, 80f), m_BackButtonTransform);
	}
	
	private void destroyTutorialFinger()
	{
		TutorialManager.RemoveFinger();
	}
}
