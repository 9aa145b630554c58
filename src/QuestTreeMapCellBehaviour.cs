/*
 * Links a QuestTreeMapCell data model to its view and to touch input, and runs the sequence that
 * follows receiving a prize. Init must run first: it points the cell back at this behaviour,
 * routes clicks to the OnTouchedCell subscribers and initialises the view.
 * ChangeViewToReceivedPrize chains timed steps. After 0.3 s the road progress animation plays, and
 * its callback opens the child cells. After a further 0.4 s, same-lap children play their cut-ins
 * and the player plate moves; the sequence ends by invoking onFinishedClearEffect.
 */
using System;
using System.Collections;
using UnityEngine;

public class QuestTreeMapCellBehaviour : MonoBehaviour
{
	[SerializeField]
	private UIEventListener touchEvent;

	private QuestTreeMapCell cellDataModel;
	private QuestTreeMapCellView view;
	private UIEventListener.VoidDelegate onTouchedCell;

	private Action onFinishedClearEffect;

	public QuestTreeMapCell Cell
	{
		get { return cellDataModel; }
	}

	public QuestTreeMapCellView View
	{
		get { return view; }
	}

	public bool HasPlayerPlate
	{
		get { return view.PlayerPlate != null; }
	}
	public UIEventListener.VoidDelegate OnTouchedCell
	{
		// Each assignment adds a subscriber with += instead of replacing the existing ones.
		set { onTouchedCell += value; }
	}

	public Action OnFisnishedClearEffect
	{
		get { return onFinishedClearEffect; }
		set { onFinishedClearEffect = value; }
	}
	public void Init(QuestTreeMapCell cell)
	{
		this.cellDataModel = cell;
		cell.Behaviour = this;
		touchEvent.onClick = OnTouchQuestTreeMapCell;
		this.view = gameObject.GetComponent<QuestTreeMapCellView>();
		view.Init(cell, this);
	}

	public void UpdateView()
	{
		view.Refresh();
	}

	public void ChangeCellState(int iconState)
	{
		Cell.IconState = iconState;
		view.Refresh();
	}

	public void ChangeViewToReceivedPrize()
	{
		//アイコン更新
		Cell.IconState = 5;
		view.Refresh();

		//周辺の線を消す
		view.LightAllRoad(false);

		//プレイヤーをフェードアウトさせておく
		var isShownPlayerPlate = Cell.RootType == QuestTreeMapRoot.RootType.Main;
		// The plate fades out only for cells on the main root, and it is hidden once the fade
		// finishes.
		if (isShownPlayerPlate && QuestTreeMapPlayerPlate.Instance != null)
			QuestTreeMapPlayerPlate.Instance.PlayAnimation(false, () =>
			{
				QuestTreeMapPlayerPlate.Instance.IsVisible = false;
			});

		//再生する対象まで来たらカットイン再生
		Action playCutin = () =>
		{
			var isFinished = false;
			//この周回のクエストの子を再生する
			foreach (var child in Cell.Children)
			{
				//周回番号が異なればスキップ
				if (Cell.Stage.Num != child.Stage.Num)
					continue;

				if (child != null && child.Behaviour != null && child.Behaviour.view != null)
				{
					// Every matching child's cut-in invokes onFinishedClearEffect, so two such
					// children call it twice.
					child.Behaviour.view.PlayCutIn(() =>
						{
							if (onFinishedClearEffect != null)
								onFinishedClearEffect();
						});
					isFinished = true;

					//プレイヤー更新
					var isTargetPlayerPlate =
						child.RootType == QuestTreeMapRoot.RootType.Main &&
						QuestTreeMapPlayerPlate.Instance != null;

					if (isTargetPlayerPlate)
					{
						QuestTreeMapPlayerPlate.Instance.IsVisible = true;
						QuestTreeMapPlayerPlate.Instance.Move(child.Behaviour);
						QuestTreeMapPlayerPlate.Instance.PlayAnimation(true, null);
					}
				}
			}

			//周辺の線をつける
			view.LightAllRoad(true);

			// When no child played a cut-in, the callback fires here so the caller is still
			// notified.
			if (!isFinished && onFinishedClearEffect != null) onFinishedClearEffect();
		};

		//クエストをOPENにする
		Action openChildren = () =>
		{
			if (Cell.Children.Count > 0)
			{
				foreach (var child in Cell.Children)
				{
					// A child's icon state is 3 when its quest's complete_flg is non-zero and 2
					// otherwise.
					if (child.Quest.complete_flg != 0)
					{
						child.IconState = 3;
					}
					else
					{
						child.IconState = 2;
					}

					if (child.Stage.Num == Cell.Stage.Num && child.Behaviour != null)
					{
						child.Behaviour.view.Refresh();
						child.Behaviour.view.LightAllRoad(false);
					}

					if (child.RootType == QuestTreeMapRoot.RootType.Main)
					{
						// Only children on the main root are saved as the last accessed quest
						// group.
						QuestTreeMapLocalStrage.SaveLastAccessQuestByGroupId(child.GroupId);
					}
				}
				// With no children, the else branch ends the sequence immediately, and no cut-in
				// is scheduled.
				StartCoroutine(CallBackDelay(0.4f, playCutin));
			}
			else
			{
				//終点の場合はそのまま終了
				if (onFinishedClearEffect != null)
					onFinishedClearEffect();
			}
		};

		StartCoroutine(CallBackDelay(0.3f, () =>
			{
				//クエスト周辺の道を灯らせる（クリアしたクエストの道）
				this.view.PlayAnimationProgressRoad(openChildren);
			}));
	}

	public void SetPlayerPlate(QuestTreeMapPlayerPlate playerPlate)
	{
		view.PlayerPlate = playerPlate;
	}

	public void RemovePlayerPlate()
	{
		if (HasPlayerPlate)
		{
			// DestroyImmediate removes the plate at once instead of at the end of the frame.
			GameObject.DestroyImmediate(this.view.PlayerPlate.gameObject);
			this.view.PlayerPlate = null;
		}
	}
	/// <summary>
	/// Callbacks the delay.
	/// </summary>
	/// <param name="time">Time.</param>
	/// <param name="callback">Callback.</param>
	private IEnumerator CallBackDelay(float time, Action callback)
	{
		// WaitForSeconds counts scaled time, so changing Time.timeScale stretches these delays.
		yield return new WaitForSeconds(time);

		if (callback != null)
			callback.Invoke();
	}
	private void OnTouchQuestTreeMapCell(GameObject go)
	{
		if (onTouchedCell != null)
		{
			onTouchedCell(go);
		}
	}
}
