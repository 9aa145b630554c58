/*
 * Plays quest skits on a layer, which defaults to overlay. Every public overload reduces to a skit
 * id and a layer: begin overloads use the quest's skit_start_id and end overloads its
 * skit_clear_id. Single plays go through _PlaySkitFromSSvSkit using the skit data held in
 * PlayerContext. The begin-till-end path plays the start skit, fades to black and back, plays the
 * clear skit, then calls the finish callback. GetAndPlaySkit first fetches the skit data through
 * the quest connector.
 */
using System;
using UnityEngine;


/// <summary>
/// クエストで利用するスキットの再生を管理する
/// </summary>

public class QuestSkitManager 
{
	/// <summary>
	/// 再生するレイヤー名を管理する
	/// overlayは現在のルールとして必ずSkitを有する共通レイヤー名が決められている
	/// </summary>
	private static string DEFAULT_SKIT_LAYER = "overlay";
	
	
	/// <summary>
	/// ブラックインアウト再生間の間隔（s）
	/// </summary>
	private static float DEFAULT_FADE_TIME = 0.3f;

	#region QuestTreeMapCell再生インタフェース
	
	public static SkitPlayer PlayBeginSkit(QuestTreeMapCell cell, System.Action onPlayed)
	{
		return PlayBeginSkit(DEFAULT_SKIT_LAYER, cell, onPlayed);
	}
	
	public static SkitPlayer PlayBeginSkit(string layer, QuestTreeMapCell cell, System.Action onPlayed)
	{
		return PlayBeginSkit(layer, cell.Quest, onPlayed);
	}
	
	
	public static SkitPlayer PlayBeginSkit(SSvQuest quest, System.Action onPlayed)
	{
		return PlayBeginSkit(DEFAULT_SKIT_LAYER, quest, onPlayed);
	}
	
	public static SkitPlayer PlayBeginSkit(string layer, SSvQuest quest, System.Action onPlayed)
	{
		return PlaySkit(quest.skit_start_id, layer, onPlayed);
	}
	
	
	
	public static SkitPlayer PlayEndSkit(QuestTreeMapCell cell, System.Action onPlayed)
	{
		return PlayEndSkit(DEFAULT_SKIT_LAYER, cell, onPlayed);
	}
	
	public static SkitPlayer PlayEndSkit(string layer, QuestTreeMapCell cell, System.Action onPlayed)
	{
		return PlayEndSkit(layer, cell.Quest, onPlayed);
	}
	

	public static SkitPlayer PlayEndSkit(SSvQuest quest, System.Action onPlayed)
	{
		return PlayEndSkit(DEFAULT_SKIT_LAYER, quest, onPlayed);
	}

	public static SkitPlayer PlayEndSkit(string layer, SSvQuest quest, System.Action onPlayed)
	{
		return PlaySkit(quest.skit_clear_id, layer, onPlayed);
	}
	
	
	public static SkitPlayer PlaySkit(int skitId, System.Action onPlayed)
	{
		return PlaySkit (skitId, DEFAULT_SKIT_LAYER, onPlayed);
	}
	
	public static SkitPlayer PlaySkit(int skitId, string layer, System.Action onPlayed)
	{
		return _PlaySkit (skitId, layer, onPlayed);
	}
	
	public static void GetAndPlaySkit(int questId, int skitBeginId, int skitEndId, System.Action onFinished)
	{
		int _questId = questId;
		int _skitBeginId = skitBeginId;
		int _skitEndId = skitEndId;
		string _layer = DEFAULT_SKIT_LAYER;
		float _fadeTime = DEFAULT_FADE_TIME;
		
		// When the connector returns a null skit, playback is skipped but onFinished is still
		// called.
		Action<SSvSkit> onSkitCatch = (SSvSkit _skit) =>
		{
			if (_skit != null) 
			{
				_PlaySkitFromBeginTillEnd(_skit, _layer, _questId, _skitBeginId, _skitEndId, _fadeTime, onFinished);
			}
			else
			{
				if (onFinished != null) 
				{
					onFinished.Invoke();
				}
			}
		};
		QuestMain.Connector.GetSkit(questId, 0, onSkitCatch);
	}
	
	#endregion

	
	public static void PlaySkitFromBeginTillEnd(QuestTreeMapCell cell, System.Action onFinished)
	{
		PlaySkitFromBeginTillEnd (cell, DEFAULT_SKIT_LAYER, onFinished);
	}
	
	public static void PlaySkitFromBeginTillEnd(QuestTreeMapCell cell, string layer, System.Action onFinished)
	{
		// A null cell or quest returns without calling onFinished.
		if (cell == null)
		{
			return;
		}
			
		PlaySkitFromBeginTillEnd (cell.Quest, layer, onFinished);
	}
	
	public static void PlaySkitFromBeginTillEnd(SSvQuest quest, System.Action onFinished)
	{
		PlaySkitFromBeginTillEnd (quest, DEFAULT_SKIT_LAYER, onFinished);
	}
	
	public static void PlaySkitFromBeginTillEnd(SSvQuest quest, string layer, System.Action onFinished)
	{
		if (quest == null)
		{
			return;
		}
		
		_PlaySkitFromBeginTillEnd (PlayerContext.skit, layer, quest.quest_id, quest.skit_start_id, quest.skit_clear_id, DEFAULT_FADE_TIME, onFinished);
	}

	
	private static void _PlaySkitFromBeginTillEnd(SSvSkit skit, string layer, int questId, int skitBeginId, int skitEndId, float fadeTime, System.Action onFinished) {
		SSvSkit _skit = skit;
		int _skitBeginId = skitBeginId;
		int _skitEndId = skitEndId;
		string _layer = layer;
		float _fadeTime = fadeTime;
		
		// The four steps are declared as null first so that each lambda can refer to steps
		// assigned after it.
		System.Action playBegin = null;
		System.Action playEndSkit = null;
		
		System.Action fadeIn = null;
		System.Action fadeOut = null;
		
		playBegin = () =>
		{
			// Worked cases, with begin and end ids. Begin 3, end 5 plays skit 3, fades out and
			// back in, then plays 5. Begin 0, end 5 goes straight to skit 5 with no fade. Begin 3,
			// end 0 plays 3, then calls onFinished. If both are 0, only onFinished is called.
			if (_skitBeginId > 0) 
			{
				_PlaySkitFromSSvSkit(_skit, _skitBeginId, _layer, fadeIn);
			}
			else
			{
				if (_skitEndId > 0)
				{
					playEndSkit();
				}
				else if (onFinished != null)
				{
					onFinished.Invoke();
				}
			}
		};
		
		fadeIn = () =>
		{
			if (_skitEndId > 0) 
			{
				// Fade's done callback chains the steps. When the fade to black ends it runs
				// fadeOut, which registers playEndSkit and starts the fade back to clear.
				Fade.SetDoneDelegate(fadeOut);
				Fade.Start(Color.black, _fadeTime);
			}
			else
			{
				if (onFinished != null) 
				{
					onFinished.Invoke();
				}
			}
		};
		
		fadeOut = () =>
		{
			// Each step removes itself from Fade's done callbacks before the next fade is started.
			Fade.RemoveDoneDelegate(fadeOut);
			Fade.SetDoneDelegate(playEndSkit);
			Fade.Start(Color.clear, _fadeTime, _fadeTime);
		};
		
		playEndSkit = () =>
		{
			Fade.RemoveDoneDelegate(playEndSkit);
			_PlaySkitFromSSvSkit(_skit, _skitEndId, _layer, onFinished);
		};
		
		playBegin.Invoke();
	}
	
	#region Internal PlaySkits
	
	private static SkitPlayer _PlaySkit(int skitId, string layer, System.Action onPlayed)
	{
		return _PlaySkitFromSSvSkit(PlayerContext.skit, skitId, layer, onPlayed);
	}
	
	private static SkitPlayer _PlaySkitFromSSvSkit(SSvSkit skit, int skitId, string layer, System.Action onPlayed)
	{
		// A new player is opened for every call, and its data model is built from the skit passed
		// in.
		SkitPlayer skitplayer = SkitPlayer.Open(layer);

		SkitDataModel dataModel = new SkitDataModel(skit);
			skitplayer.DataModel = dataModel;
        
		if (! skitplayer.HasSkit(skitId))
		{
		}

		// When the scene ends, the player closes itself and only then calls onPlayed. The method
		// returns the player without waiting for that callback.
		skitplayer.PlayScene(skitId, () => 
			{
				skitplayer.Close();
				if(onPlayed != null)
				{
		 			onPlayed();
				}
			});
				
        return skitplayer;
	}
	#endregion
}
