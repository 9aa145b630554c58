/// <summary>
/// Returns a texture path. Commander id 0 gives a home-base map image: map2 while joined to a war
/// whose map_type is not 1, otherwise map6. Any other id gives bs_&lt;id&gt;.png from the
/// battleship folder.
/// </summary>
public class BaseIconUtil
{
	public static string GetBaseIconPath(int commanderId)
	{
		if (commanderId == 0)
		{
			int num = 6;
			if (CommonDef.IsJoinedWar)
			{
				num = ((PlayerContext.warInfo.map_type != 1) ? 2 : 6);
			}
			return string.Format("{0}map{1}.png", TextureUtil.GetPath(TextureUtil.Path.HOME_BASE), num);
		}
		return string.Format("{0}bs_{1}.png", TextureUtil.GetPath(TextureUtil.Path.BATTLESHIP), commanderId);
	}
}
