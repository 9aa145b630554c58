/*
 * Sends the three block-user requests: list a page, register a name, and delete ids. Each callback
 * stores the typed response in its field only on success, then reports true or false to the
 * optional responseAction. Callers read BlockuserList, BlockuserRegist or BlockuserDelete after a
 * true result. The bool each Request method returns is the value of ConnectBase.Request.
 */
using System;

public class BlackListConnector : ConnectBase
{
	/// <summary>
	/// Each field holds the last successful response of its kind. The public setters let other code
	/// replace them, for example BlackListMain storing the initial list.
	/// </summary>
	private BlockuserListViewResponse	 m_BlockuserList;

	private BlockuserRegistResponse		 m_BlockuserRegist;

	private BlockuserDeleteResponse		 m_BlockuserDelete;

	public BlockuserListViewResponse BlockuserList
	{
		get
		{
			return m_BlockuserList;
		}

		set
		{
			m_BlockuserList = value;
		}
	}

	public BlockuserRegistResponse BlockuserRegist
	{
		get
		{
			return m_BlockuserRegist;
		}

		set
		{
			m_BlockuserRegist = value;
		}
	}

	public BlockuserDeleteResponse BlockuserDelete
	{
		get
		{
			return m_BlockuserDelete;
		}

		set
		{
			m_BlockuserDelete = value;
		}
	}

	public bool RequestBlockuserList(int page, Action<bool> responseAction)
	{
		Action<bool, ServerWebResponse> callback = delegate(bool success, ServerWebResponse response)
			{
				// A response of any other type counts as failure and leaves the stored field
				// unchanged.
				if(success && response is BlockuserListViewResponse)
				{
					m_BlockuserList = response as BlockuserListViewResponse;
					if(responseAction != null)
					{
						responseAction(true);
					}
				}
				else
				{
					if(responseAction != null)
					{
						responseAction(false);
					}
				}
			};

		return this.Request(BlockuserListViewRequest.Create(page), callback, true);
	}

	public bool RequestBlockuserRegist(string tgt_name, Action<bool> responseAction)
	{
		Action<bool, ServerWebResponse> callback = delegate(bool success, ServerWebResponse response)
			{
				if(success && response is BlockuserRegistResponse)
				{
					m_BlockuserRegist = response as BlockuserRegistResponse;
					if(responseAction != null)
					{
						responseAction(true);
					}
				}
				else
				{
					if(responseAction != null)
					{
						responseAction(false);
					}
				}
			};

		return this.Request(BlockuserRegistRequest.Create(tgt_name), callback, true);
	}

	public bool RequestBlockuserDelete(long[] uid_list, Action<bool> responseAction)
	{
		Action<bool, ServerWebResponse> callback = delegate(bool success, ServerWebResponse response)
			{
				if(success && response is BlockuserDeleteResponse)
				{
					m_BlockuserDelete = response as BlockuserDeleteResponse;
					if(responseAction != null)
					{
						responseAction(true);
					}
				}
				else
				{
					if(responseAction != null)
					{
						responseAction(false);
					}
				}
			};

		return this.Request(BlockuserDeleteRequest.Create(uid_list), callback, true);
	}
}
