/*
 * Receives the Login reply: tutorial step, server and reboot times, nation ids, battle schedule,
 * invite, skit and menu data, and a login-bonus flag. ParseResponse hands this instance to the
 * parse helper.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class LoginResponse : ServerWebResponse{
	public int	tutorial_seq;
	public long	server_tm;
	public int	nation_id;
	public int	nation_detail_id;
	public SSvWarInfo	battle_sche_info;
	public SSvInviteDispInfo	invite;
	public SSvSkit	skit;
	public SSvSkitTable[] tutorial_skit;
	public SSvMenuInfo	menu_info;
	public long	reboot_tm;
	public sbyte	is_login_bonus;

	/// <summary>
	/// The nested objects start as empty instances rather than null; tutorial_skit alone starts
	/// null, so readers must check it if the helper leaves it unset.
	/// </summary>
	public LoginResponse() {
		tutorial_seq = 0;
		server_tm = 0L;
		nation_id = 0;
		nation_detail_id = 0;
		battle_sche_info = new SSvWarInfo();
		invite = new SSvInviteDispInfo();
		skit = new SSvSkit();
		tutorial_skit = null;
		menu_info = new SSvMenuInfo();
		reboot_tm = 0L;
		is_login_bonus = 0;
		__type = "Login";
	}

	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator enu = ServerResponseParseHelper.ParseClass_LoginResponse(dictionary, this);
		while(true)
		{
			// MoveNext sits alone in the try because C# forbids a yield inside a try with a catch.
			// An exception goes to SetException and ends the loop.
			try
			{
				if(!enu.MoveNext())
				{
					break;
				}
			}
			catch(System.Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return enu;
		}
	}
}
