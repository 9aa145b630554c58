/*
 * Holds the siege entries for war selection areas and returns the area list that belongs to one
 * map type.
 */
using UnityEngine;

public class WarAreaDataModel : ConnectBase
{
	// ----------------------------------------------------------------------
	// コンストラクタ
	// ----------------------------------------------------------------------
	public WarAreaDataModel( SSvWarSelectionAreaSiege[] areaSiegeArray )
	{
        m_AreaSiegeArray = areaSiegeArray;
	}
	
    public SSvWarSelectionAreaSiege[] areaSiegeArray { get { return this.m_AreaSiegeArray; } set { this.m_AreaSiegeArray = value; } }
    
    /// <summary>
    /// Array.Find returns the first entry whose area_type equals mapType. For example, with entries
    /// of types 1, 2 and 2, a mapType of 2 gives the area of the first type-2 entry. Null is
    /// returned when the array is null or nothing matches.
    /// </summary>
    public SSvWarSelectionAreaSiegeList[] GetAreaInfo( int mapType )
    {
        if( m_AreaSiegeArray != null )
        {
            SSvWarSelectionAreaSiege areaSiege = System.Array.Find( m_AreaSiegeArray, delegate(SSvWarSelectionAreaSiege t) {
                return (t.area_type == mapType);
            });
            if( areaSiege != null )
            {
                return areaSiege.area;
            }
        }
        return null;
    }

	// ----------------------------------------------------------------------
	// メンバー変数
	// ----------------------------------------------------------------------
    private SSvWarSelectionAreaSiege[] m_AreaSiegeArray;
}
