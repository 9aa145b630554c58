// Stands in for NGUI 2.x UITexture: a widget showing a whole texture. It keeps the texture; nothing
// is drawn.
public class UITexture : UIWidget
{
	[UnityEngine.SerializeField] UnityEngine.Shader mShader;

	public UnityEngine.Shader shader
	{
		get { return mShader; }
		set { mShader = value; }
	}
}
