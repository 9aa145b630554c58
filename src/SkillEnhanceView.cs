/*
 * Shows one base card being enhanced and up to ten material cards, and passes select, synthesis
 * and drop input on to callbacks the owner assigns. Start connects the UI listeners to onSelect,
 * onSynthesis and onDropAdd, and each callback fires only if it has been assigned. Setup parents
 * the base card under placeHolder. SetupAdd, RemoveAdd and RemoveAddAll keep addCards packed from
 * index 0 and show or hide msgObject as the list becomes empty or gains a card. OnDisable clears
 * the card references.
 */
using System;
using UnityEngine;

/// <summary>
/// スキル強化ビュー作成.
/// </summary>
public class SkillEnhanceView:MonoBehaviour
{
	/// <summary>
	/// Size of addCards; once all ten slots are filled, SetupAdd ignores further cards.
	/// </summary>
	const int ADD_CARD_MAX = 10; // 配下のスキルカードの最大数

	/// <summary>
	/// Signature of onDropAdd; the argument is the dropped object's CardView component, which is
	/// null if that object has none.
	/// </summary>
	public delegate void DropBaseDelegate( CardView droppedCard );

	[SerializeField] private UIEventListener	selectEvent = null;
	[SerializeField] private UIEventListener	synthEvent = null; 
	[SerializeField] private UILabel			dispName = null;
	[SerializeField] private UISlider			dispNowExp = null;
	[SerializeField] private UISlider			dispResultExp = null;
	[SerializeField] private UILabel			dispAcquireExp = null;
	[SerializeField] private UILabel			dispSkillLvNow = null;	
	[SerializeField] private UILabel			dispSkillLvMax = null;
	[SerializeField] private UILabel			dispSkillName = null;
	[SerializeField] private Transform			placeHolder = null;
	[SerializeField] private UILabel			expLabel = null;	
	[SerializeField] private UIGrid				addCardGrid = null;
	[SerializeField] private UIEventListener	addEvent = null;
	[SerializeField] private GameObject			msgObject = null;
	[SerializeField] private UILabel			levelLabel = null;
	
	public System.Action onSelect;
	public System.Action onSynthesis;
	public DropBaseDelegate onDropAdd;
	
	// 現在スキルレベル
	public string SkillLvNow{
		get{return dispSkillLvNow.text; }
		set{dispSkillLvNow.text = value; }
	}
	
	// スキルレベルMAX
	public string SkillLvMax{
		get{return dispSkillLvMax.text; }
		set{dispSkillLvMax.text = value; }
	}
	
	// 獲得経験値
	public string AcquireExp{
		get{return dispAcquireExp.text; }
		set{dispAcquireExp.text = value; }
	}
	
	// 現在経験値
	public float NowExp{
		get{ return dispNowExp.sliderValue; }
		set{ dispNowExp.sliderValue = value; }
	}
	
	// 合成後経験値
	public float ResultExp{
		get{ return dispResultExp.sliderValue; }
		set{ dispResultExp.sliderValue = value; }
	}
	
	// 合成対象名
	public string Name{
		get{ return dispSkillName.text; }
		set{ dispSkillName.text = value; }
	}
	
	// 強化ボタンが押せるか？
	public bool IsEnableSynthesis{
		// The getter and setter take different paths: the getter reads synthEvent's collider,
		// while the setter goes through the NGUIWidgetSwitch on the same object.
		get{ return synthEvent.collider.enabled; }
		set{ synthEvent.GetComponent<NGUIWidgetSwitch>().SetActive(value); }
	}
	
	// スキルカードを追加できるようにするか？.
	public bool IsAddEvent{
		get{ return addEvent.collider.enabled; }
		set{ addEvent.collider.enabled = value; }
	}
	
	// スキル配下のスキルカードがフルか？.
	public bool IsAddCardFull{
		// Depends on addCards staying packed from index 0, so the last slot is filled only when
		// every earlier slot is filled.
		get{ return addCards[addCards.Length - 1] != null; }
	}
	
	// スキル配下のスキルカードが無いか？.
	public bool IsAddCardEmpty{
		// By the same packing rule, slot 0 is empty only when the whole array is empty.
		get{ return addCards[0] == null; }
	}
	
	// 強化対象カード
	public CardView BaseCard{
		get{ return baseCard; }
	}
	
	// 増加対象カード
	public CardView[] AddCards{
		// Returns the live array rather than a copy, so callers also see the null tail and any
		// later changes.
		get{ return addCards; }
	}
	
	private CardView baseCard = null;
	
	// スキル配下のスキルカードの配列
	private CardView[] addCards = new CardView[ADD_CARD_MAX];

	/// <summary>
	/// The listeners are connected once here; callbacks assigned later still fire, because each
	/// handler reads its field at the moment of the click.
	/// </summary>
	void Start()
	{
		// スキル決定
		selectEvent.onClick = delegate {
			if(onSelect != null){ onSelect(); }
		};
	
		// 合成ボタン
		synthEvent.onClick = delegate {
			if(onSynthesis != null){ onSynthesis(); }
		};
		
		// スキル追加
		addEvent.onDrop = delegate(GameObject go, GameObject droppedObj) {
			// Only the dropped object is used; the receiving object go is ignored.
			if(onDropAdd != null){ onDropAdd(droppedObj.GetComponent<CardView>()); }
		};
	}

	void OnDisable(){
		// 描画オブジェクトの破棄
		baseCard = null;
		// Clears the references only; the card GameObjects stay under the parents that Setup or
		// SetupAdd gave them.
		for( int i = 0; i < addCards.Length; ++i )  { addCards[i] = null; }
	}
	
	
	// 強化対象カードを設定する.
	public void Setup(CardView card, string name ,string AddExp ,bool isEnableSelect)  {
		if(card != null)
		{
			// プレースホルダーに配置
			Transform t = card.transform;	
			// Setting the parent and then resetting local position and scale puts the card at the
			// centre of the placeholder at unit size.
			t.parent = placeHolder;			
			t.localPosition = Vector3.zero;
			t.localScale = Vector3.one;
		
		}
		baseCard = card;
		selectEvent.gameObject.SetActive(isEnableSelect);
		expLabel.text = AddExp;
		dispName.text = name;
		if(card is MSCardBaseView)
		{
			levelLabel.text = Localization.Localize("SYNTHESIS_SKILL_LV");
		}
		else if(card is PilotCardBaseView)
		{
			levelLabel.text = Localization.Localize("SYNTHESIS_SKILL_LV");
		}
		else if(card is SupportCardBaseView)
		{
			levelLabel.text = Localization.Localize("OTHER_SLV");
		}
	}

	// スキルカードを合成対象として追加する.
	public void SetupAdd(CardView card){
		
		if( addCards == null )
		{	
			return;
		}

		// カードがなかったら終了.
		if( card == null )  {  return;  }

		// カードがいっぱいだったら終了.
		if( IsAddCardFull )  {  return;  }

		// Takes the first empty slot, which under the packed layout is the slot right after the
		// last card; with cards in slots 0 to 2, the new card goes to slot 3.
		for( int i = 0; i < addCards.Length; ++i ) 
		{
			// カードがあったら次のカードへ.
			if( addCards[i] != null )  {  continue;  }

			card.transform.parent = addCardGrid.transform;
			card.transform.localScale = Vector3.one;
			addCards[i] = card;
			break;
		}
		
		// Lays out the grid children again now that the new child has been added.
		addCardGrid.Reposition();
		
		// A card has just been placed, so the empty-list message is hidden.
		msgObject.SetActive(false);
	}

	// スキルカードを合成対象から取り除く.
	public void RemoveAdd(Type type, int card_id){

		if( addCards == null )
		{	
			return;
		}
		for( int i = 0; i < addCards.Length; ++i ) 
		{
			// カードが無くなったら終了.
			if( addCards[i] == null )  {  break;  }

			// 対象のカードでなかったら次のカードへ.
			if( addCards[i].GetType() != type )  {  continue;  }

			// カードIDが一致しなかったら次のカードへ.
			if( addCards[i].CardId != card_id )  {  continue;  }

			// カードを消去.
			addCards[i] = null;

			// 次のカードをずらす.
			for( int j = i; j < addCards.Length - 1; ++j ) 
			{
				// Pulls the next card down one slot. For example, removing slot 1 from A, B, C
				// moves C into slot 1 and clears slot 2. The loop stops once it pulls down a null,
				// which marks the end of the cards.
				addCards[j] = addCards[j+1];
				if( addCards[j] == null )  {  break;  }
				CardView card = addCards[j];
				card.transform.parent = addCardGrid.transform;
				addCards[j+1] = null;
			}
			break;
		}
		
		// Runs even when no card matched, so the layout is refreshed in either case.
		addCardGrid.Reposition();
		
		// カードが無かったらメッセージを表示.
		if( IsAddCardEmpty )
		{
			// The message reappears only when the last remaining card was removed.
			msgObject.SetActive(true);
		}
	}
		
	// 合成対象カードを取得する.
	public CardView GetAddCard( Type type, int card_id ){
		
		if( addCards == null )
		{	
			return null;
		}

		// Uses the same type-and-id match as RemoveAdd and returns the first match, or null when
		// none exists.
		for( int i = 0; i < addCards.Length; ++i ) 
		{
			// カードが無くなったら終了.
			if( addCards[i] == null ) {  break;  }

			// 対象のカードでなかったら次のカードへ.
			if( addCards[i].GetType() != type )  {  continue;  }

			// カードIDが一致しなかったら次のカードへ.
			if( addCards[i].CardId != card_id )  {  continue;  }
			return addCards[i];
		}
		return null;
	}
	
	// 合成対象カードリセット。.
	public void RemoveAddAll(){
		
		if( addCards == null )
		{	
			return;
		}
		// Clears every slot and then shows the empty-list message, whatever the array held before.
		for( int i = 0; i < addCards.Length; ++i ) 
		{
			addCards[i] = null;
		}
		msgObject.SetActive(true);
				
	}
}
