// Stand-in for the Unity engine (UnityEngine.Graphics): nothing is drawn; Blit copies nothing.
namespace UnityEngine
{
	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest)
		{
		}

		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass)
		{
		}
	}
}
