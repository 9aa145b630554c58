/// <summary>
/// WarRecordsDataModel
/// </summary>
public class WarRecordsDataModel : WarAreaDataModel
{
	/// <summary>
	/// All season records from the response; m_SelectedWarRecord is the one every accessor reads.
	/// </summary>
	private SSvWarRecord[] m_WarRecordArray;
	private SSvWarRecord m_SelectedWarRecord;

	public WarRecordsDataModel(UserProfileSeasonResultResponse response)
		: base(null)
	{		
		m_WarRecordArray = response.war_record_list;
		// Index 0 selects the first record; a null or empty list leaves nothing selected.
		SetWarRecordIndex(0);
	}
	
	public string seasonName
	{
		// With nothing selected, each accessor returns null, or an empty string for the season
		// name.
		get { return m_SelectedWarRecord == null ? string.Empty : m_SelectedWarRecord.season_name; }
	}

	public SSvWarRecordNation nation
	{
		get { return m_SelectedWarRecord == null ? null : m_SelectedWarRecord.nation; }
	}

	public SSvWarRecordUser user
	{
		get { return m_SelectedWarRecord == null ? null : m_SelectedWarRecord.user; }
	}

	public SSvWarRecordAlliance alliance
	{
		get { return m_SelectedWarRecord == null ? null : m_SelectedWarRecord.alliance; }
	}

	public SSvEpilogue[] epilogue
	{
		get { return m_SelectedWarRecord == null ? null : m_SelectedWarRecord.epilogue; }
	}

	public int[] monuments
	{
		get { return m_SelectedWarRecord == null ? null : m_SelectedWarRecord.nation_monuments; }
	}

	public void SetWarRecordIndex(int index)
	{
		// Index -1 picks the last record, so with three records -1 and 2 select the same one. An
		// index at or past the length, or a null or empty list, clears the selection and the
		// inherited area siege array together.
		if (m_WarRecordArray != null && m_WarRecordArray.Length > 0 && index < m_WarRecordArray.Length)
		{
			if (index == -1)
			{
				m_SelectedWarRecord = m_WarRecordArray[m_WarRecordArray.Length - 1];
			}
			else
			{
				m_SelectedWarRecord = m_WarRecordArray[index];
			}
			this.areaSiegeArray = m_SelectedWarRecord.area_siege_info;
		}
		else
		{
			m_SelectedWarRecord = null;
			this.areaSiegeArray = null;
		}
			
	}

}
