/*
 * Loads a large texture chosen by file name onto a child mesh and scales that mesh to the width
 * listed for that name. Awake builds the material first. Initialize then registers a load callback
 * on the asset proxy and starts the load. When the load finishes, the callback puts the texture on
 * the material, assigns the material to the first child MeshRenderer and sets its scale.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ActionMsImage : MonoBehaviour {

	//=========================================================================
	// 公開変数(インスペクタで設定される予定)
	//=========================================================================
	/// <summary>アセットプロキシ</summary>
	public AssetProxy				m_AssetProxy;

	//=========================================================================
	// メンバ変数
	//=========================================================================
	/// <summary>回転用のマテリアル</summary>
	private Material				m_Material;
	/// <summary>回転用のテクスチャ</summary>
	private Texture2D				m_Texture;

	/// <summary>MSごとのテクスチャ寸法</summary>
	private static Dictionary<string, float>		s_MsTextureWidthDictionary =
		new Dictionary<string, float>()
		{
			{ "ac_l_7010101", 256f },
			{ "ac_l_7010201", 256f },
			{ "ac_l_7010301", 256f },
			{ "ac_l_7010401", 512f },
			{ "ac_l_7010501", 256f },
			{ "ac_l_7010601", 256f },
			{ "ac_l_7010701", 256f },
			{ "ac_l_7010801", 256f },
			{ "ac_l_7010901", 512f },
			{ "ac_l_7011001", 256f },
			{ "ac_l_7011101", 512f },
			{ "ac_l_7011201", 256f },
			{ "ac_l_7011401", 512f },
			{ "ac_l_7020101", 512f },
			{ "ac_l_7020201", 512f },
			{ "ac_l_7020301", 256f },
			{ "ac_l_7020401", 256f },
			{ "ac_l_7020501", 256f },
			{ "ac_l_7020601", 256f },
			{ "ac_l_7020701", 512f },
			{ "ac_l_7030101", 256f },
			{ "ac_l_7011301", 512f },
			{ "ac_l_7020901", 512f },
			{ "ac_l_7020801", 256f },
			{ "ac_l_7021001", 512f },
		};

	//=========================================================================
	// MonoBehaviour関連
	//=========================================================================
	/// <summary>
	/// 初期化関数
	/// </summary>
	private void Awake() {
		string shaderName = string.Empty;
		// The shader is picked from the quality option as it stands at Awake, so changing the
		// option later does not change an existing material.
		if( OptionContext.shaderQuality == OptionContext.SHADER_QUALITY.HIGH ) {
			shaderName = "Velrenia/ActionUI/Unlit-Colored-Transparent-Outline-Fog2";
		}
		else {
			shaderName = "Velrenia/ActionUI/Unlit-Colored-Transparent-Fog";
		}
		// 回転用のマテリアルを用意
		m_Material = new Material( Shader.Find( shaderName ) );
		// Both fog distances are set on the material whichever of the two shaders was picked.
		m_Material.SetFloat("_FogNear", 60f );
		m_Material.SetFloat("_FogFar", 75f );
	}

	/// <summary>
	/// 破棄関数
	/// </summary>
	private void OnDestroy() {
		m_Texture = null;
		m_Material = null;
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	/// <param name="filename">ファイル名</param>
	public void Initialize( string filename ) {
		// アセットプロキシに処理を登録
		m_AssetProxy.dlgt = ( resource, proxy ) => {
			// Any other resource type, or a null resource, leaves the mesh untouched.
			if( resource != null && resource is Texture2D ) {
				m_Texture = (Texture2D)resource;
				// テクスチャを貼り替え
				m_Material.SetTexture("_MainTex", m_Texture );
				// 表示オブジェクトを回転
				var o = GetComponentInChildren<MeshRenderer>();
				// Without a child MeshRenderer the texture is still placed on the material, but
				// nothing is assigned or scaled.
				if( o != null ) {
					o.material = m_Material;

					// MSごとのテクスチャ寸法を取得する
					float textureWidth = 512f;
					// The key is the bare file name passed to Initialize, without path or ".png",
					// and names not in the table fall back to 512. The x scale is then (width /
					// 512) / 0.8, so 256 gives 0.625 and 512 gives 1.25, while y stays 1.25.
					if( s_MsTextureWidthDictionary.ContainsKey( filename ) ) {
						textureWidth = s_MsTextureWidthDictionary[ filename ];
					}
					// テクスチャの寸法に応じてサイズを変える
					o.transform.localScale = new Vector3( ( textureWidth / 512f ) / 0.8f, 1.25f, 1f);
				}
			}
		};

		// アセットマネージャーで指定リソースをロード
		AssetManager.Load(
			String.Format( "{0}{1}.png",
				TextureUtil.GetPath( TextureUtil.Path.ACTION_MS_L ),
				filename ) ,
			m_AssetProxy
		);
	}
}
