// Stand-in for the Unity engine (UnityEngine.Texture, Texture2D, RenderTexture, TextureFormat): a
// texture keeps its size and format; no pixel is read or drawn.
namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
		}

		public TextureFormat format { get; private set; }

		// No screen to read from: the pixels stay as they are.
		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
		}
	}

	public enum TextureFormat
	{
		RGB24 = 3,
	}
}
