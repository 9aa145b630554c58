/*
 * Links the game's award data with Game Center achievements. On awake it subscribes to SIM server
 * responses and to award-update events, then starts authentication. A successful login loads the
 * player's achievements, and storing them marks the matching award entries completed. A successful
 * server response with a non-empty telop and an award id array reports 100% progress for each
 * listed award not yet marked completed.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;


public class GameCenterManager : SingletonBase<GameCenterManager> {


	public bool IsAvailable {
		get {
			return Application.platform == RuntimePlatform.IPhonePlayer;
		}
	}
	
	public bool IsAuthenticated {
		get {
			return Social.localUser.authenticated;
		}
	}
	
	IAchievement[] m_Achievements;
	public IAchievement[] Achievements {
		get {
			return m_Achievements;
		}
		set {
			// Storing a new array re-runs CheckAchievement, so award flags match what the platform
			// already records.
			m_Achievements = value;
			
			CheckAchievement();
		}
	}

	protected override void OnSingletonAwake() {
		ServerWebAccessManager.Instance(SERVER_TYPE.SIM).ResponseDelegate += CallbackResponse;
		
		// Both subscriptions are removed in OnSingletonDestroy.
		DataContext.awardUpdateDelegate += CheckAchievement;
		
		Auth();
	}

	protected override void OnSingletonDestroy() {
		DataContext.awardUpdateDelegate -= CheckAchievement;
		
		ServerWebAccessManager.Instance(SERVER_TYPE.SIM).ResponseDelegate -= CallbackResponse;
	}
	
	public void ParseGameCenterResonse(int[] acvReses) {
		if (DataContext.AwardBaseData == null)
		{
			return;
		}

		foreach (var reward in acvReses) {
			SSvAwardBaseData busiBase = null;

			busiBase = DataContext.GetAwardBaseData(reward);
			
			if ( busiBase != null ) {
				// Only entries with completed == 0 are reported. The result callback ignores
				// success, and completed is not set here.
				if ( busiBase.completed == 0 ) {
					Social.ReportProgress( busiBase.send_idstr, 100.0, (success) => {  } );
				}
			}
		}
	}
	
	#region Game Center!!!
	public static void Auth() {
		// Auth is static but sends the result to the singleton instance's callback.
		Social.localUser.Authenticate(SingletonBase<GameCenterManager>.Instance.AuthenticationCallback);
	}	
	
	public void ShowAchievementUI() {
		if ( IsAvailable ) {
			if ( IsAuthenticated ) {
				Social.ShowAchievementsUI();
			}
		}
	}
	
	void AuthenticationCallback( bool success ) {
		if ( success ) {
			Social.LoadAchievements(LoadAchievementsCallback);
			
			GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
		}
	}
	
	void LoadAchievementsCallback( IAchievement[] achievements ) {
		Achievements = achievements;
	}
	
	void CheckAchievement() {
		if (DataContext.AwardBaseData == null)
		{
			return;
		}
		
		if ( m_Achievements == null ) {
			return;
		}
		
		if ( m_Achievements.Length > 0 ) {
			foreach ( var achievement in m_Achievements ) {
				SSvAwardBaseData busiBase = null;

				// Every achievement the platform returned counts as done. Its award entry, looked
				// up by achievement id, gets completed = 1, which stops ParseGameCenterResonse
				// from reporting it again.
				busiBase = DataContext.GetAwardBaseData(achievement.id);
				
				if ( busiBase != null ) {
					busiBase.completed = 1;
				}
			}
		}
	}
	#endregion Game Center!!!
	
	void CallbackResponse(ServerWebResponse resp) {
		if ( !resp.IsSuccess() ) {
			return;
		}
		
		// Responses without a non-empty telop array are dropped before award is read, even when
		// award is present.
		if ( resp.telop == null ) {
			return;
		}
		if ( resp.telop.Length <= 0 ) {
			return;
		}
		
		if ( resp.IsSuccess() ) {
			if ( resp.award != null  ) {
				if ( SingletonBase<GameCenterManager>.Instance != null ) {
					SingletonBase<GameCenterManager>.Instance.ParseGameCenterResonse( resp.award );
				}
			}
		}
	}
}
