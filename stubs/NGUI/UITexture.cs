// Stands in for NGUI 2.x UITexture: a widget showing a whole texture. It keeps the texture; nothing
// is drawn.
public class UITexture : UIWidget
{
	UnityEngine.Shader m_shader;

	public UnityEngine.Shader shader
	{
		get { return m_shader; }
		set { m_shader = value; }
	}
}
