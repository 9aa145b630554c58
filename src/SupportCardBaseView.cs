using UnityEngine;

public class SupportCardBaseView : CardView {

	[SerializeField]
	private UILabel 	dispLv;
	[SerializeField]
	private UISlider 	dispGauge;
	[SerializeField]
	private UISprite 	dispGaugeFore;

	private int			lv;

	private float		gauge;


	/// <summary>
	/// レベル設定
	/// </summary>
	public int Lv{
		set{
			lv = value;
			if( dispLv != null ){
				dispLv.text = lv.ToString();
			}
		}
		get{ return lv; }
	}

	/// <summary>
	/// ゲージ設定
	/// </summary>
	public float Gauge{
		set{
			gauge = value;
			if( dispGauge != null ){
				dispGauge.sliderValue = gauge;
			}
		}
		get{ return gauge; }
	}
	
	public UISprite		GaugeFore{ get{ return dispGaugeFore; } }



	/// <summary>
	/// カード表記に必要なフィールドを初期化
	/// </summary>
	protected override void Awake(){
		base.Awake();

		// Re-applies values set before Awake so the label and slider show them once the view
		// starts.
		Lv = lv;
		Gauge = gauge;
	}

	/// <summary>
	/// 情報を複製
	/// </summary>
	public override void Duplicate( CardView srcCard ){
		base.Duplicate(srcCard);
		
		// Another CardView type gives a null here; then only the base data is copied.
		SupportCardBaseView src = srcCard as SupportCardBaseView;
		if( src == null ){
			return;
		}
		
		Lv = src.Lv;
		Gauge = src.Gauge;		
		
	}


	/// <summary>
	/// Copies only the base CardView data; level and gauge are left as they are.
	/// </summary>
	public void Duplicate( MSCardBaseView srcCard ){
		base.Duplicate(srcCard);
	}


}
