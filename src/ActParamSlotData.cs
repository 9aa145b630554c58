/*
 * Groups slot correction values into fixed-size arrays that the constructors allocate up front, so
 * none of these arrays starts out null.
 */
using UnityEngine;


public class ActParamSlotData
{
	// スロットで使う変数
	public int[]					killer_hosei;		// 敵種族別ダメージ補正値
	public int[]					enc_prob;			// エンチャント確率増減値
	public int[]					ability;			// アビリティ値
	public ActStParamData			st_param;			// 特殊パラメータ
	public ActAttributeData			attribute;			// 属性で入ったダメージへの補正

	public ActParamSlotData()
	{
		// Sizes are 9 killer_hosei, 4 enc_prob and 7 ability entries; the 7 matches the skill slot
		// count in ActLoadParamPlayer.
		this.killer_hosei = new int[9];
		this.enc_prob = new int[4];
		this.ability = new int[7];
		this.st_param = new ActStParamData();
		this.attribute = new ActAttributeData();
	}
}

public class ActStParamData
{
	public int[]			durability;			// 耐久力(PSPでいうと防御力)
	public float[]			recover;			// 超隔
	public int[]			time;				// 一時
	public int[]			attack;				// 即効
	
	public ActStParamData()
	{
		// All four arrays have 10 entries each.
		this.durability = new int[10];
		this.recover = new float[10];
		this.time = new int[10];
		this.attack = new int[10];
	}
}

public class ActAttributeData
{
	public int[]			add_val;			// 属性攻撃力増加補正値
	public int[]			week_val;			// 属性防御力減少補正値

	public ActAttributeData()
	{
		// Both arrays have 4 entries, the same count as enc_prob.
		this.add_val = new int[4];
		this.week_val = new int[4];
	}
}
