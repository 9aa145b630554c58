/*
 * Shows the town visit history as a paged list, starting once HistoryMain supplies the first
 * response. Start installs Wait as the per-frame step, and Wait polls until Response is set. It
 * then sets up paging, renders, and clears the step. Page changes request the matching page from
 * the server and re-render on success; a visit button changes scene to the player's own colony or
 * to the visited player's.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class HistoryController : ScrollPageView
{

	[SerializeField]
	private NGUIScrollPanel		m_ScrollPanel;
	[SerializeField]
	private UILabel				m_LabelToday;
	[SerializeField]
	private UILabel				m_LabelTotal;


	private ConnectBase			m_Connector = new ConnectBase();
	private Procedure			m_Proc = new Procedure();



	public TownVisitHistoryViewResponse Response {
		get;
		set;
	}



	/// <summary>
	/// setPageButton is called in Awake, before Setup is called from Wait.
	/// </summary>
	void Awake()
	{
		setPageButton();
	}


	void Start()
	{
		m_Proc.Func = this.Wait;
	}

	void Update()
	{
		m_Proc.Execute();
	}
	
	void OnDestroy()
	{

		// Aborts any in-flight page request so its callback does not run against this destroyed
		// view.
		if ((m_Connector != null)&&(m_Connector.IsConnecting)) m_Connector.Abort();

		m_Connector = null;

		m_Proc = null;
	}



	/// <summary>
	/// Items whose fill callback sees is_init true get the OnVisit handler bound once. Later
	/// refreshes only update the displayed visitor data. The server page is 1-based, and the page
	/// view is 0-based.
	/// </summary>
	void UpdatePage()
	{
		ResetPage(
			Response.visitor_list.Length,
			(int index, GameObject go, bool is_init) => {
				var item = go.GetComponent<HistoryItem>();
				if (item == null) {
					return;
				}
				var visitor = Response.visitor_list[index];
				if (is_init) {
					item.Set(visitor, this.OnVisit);
				} else {
					item.Set(visitor);
				}
			},
			0
		);

		UpdatePageInfo(Response.cur_page - 1, Response.max_page);

		m_LabelToday.text = Response.today_num.ToString();
		m_LabelTotal.text = Response.total_num.ToString();

	}

	/// <summary>
	/// Polled every frame until HistoryMain has assigned Response; the 1 passed to Setup is the
	/// scroll panel setup argument.
	/// </summary>
	void Wait()
	{
		if (Response == null ) return;

		Setup(m_ScrollPanel,1);

		onUpdatePage += OnUpdatePage;
		UpdatePage();

		m_Proc.Func = null;
	}

	/// <summary>
	/// Ignored while a page request is in flight. A row showing the player's own ID returns home;
	/// any other row visits that player, passing the user ID as "town-visit".
	/// </summary>
	void OnVisit(int index)
	{
		if (m_Connector.IsConnecting) return;

		var visitor = Response.visitor_list[index];
		if (visitor.user_id == PlayerContext.userID) {
			SceneManager.ChangeScene("colony", SceneManager.Type.Object, true);
		} else  {
			SceneManager.ChangeScene(
				"colony_visit", 
				SceneManager.Type.Object, 
				true,
				new KeyValuePair<string, object>( "town-visit", visitor.user_id));
		}
	}


	/// <summary>
	/// Converts the 0-based page back to the server's 1-based number, so page index 2 requests page
	/// 3. If a request is already running, the call is dropped. On failure or an unexpected
	/// response type, Response and the list stay as they were.
	/// </summary>
	void OnUpdatePage(ScrollPageView pageView,int page)
	{
		if (m_Connector.IsConnecting) return;

		m_Connector.Request(TownVisitHistoryViewRequest.Create(Response.user_id, page+1),(success, response) => {

			if ( success ) {
				var res = response as TownVisitHistoryViewResponse;
				if ( res != null )  {
					Response = res;
					UpdatePage();
					return;
				}
			}
		}, true);
	}

	

}
