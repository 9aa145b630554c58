/*
 * Builds the client side of a set of form-post calls to a game server: mail boxes, sending and
 * reading mail, option get and set, birthdate registration and check, an under-age purchase
 * confirmation, and store purchase submissions. Each call has a request class and, for all but the
 * last, a response class. The static Create stores the call arguments, and the private constructor
 * hands RequestFactory and ResponseFactory to the base class as delegates. RequestFactory picks a
 * base URL and forwards to RequestFactory_Common, which fills a WWWForm and wraps it in a
 * ServerWebRequest tagged with the call name. ResponseFactory returns an empty response whose
 * ParseResponse steps a ServerResponseParseHelper enumerator over the decoded dictionary.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Request for one page of the MailProtectBox listing; the page number is the only value sent.
/// </summary>
public class MailProtectBoxRequest : ServerWebRequestFunctions {
	public int page;
	/// <summary>
	/// Private, so Create is the only way to build one; both delegates are set here before any
	/// field, so every instance is ready for the base class to call back into as soon as it exists.
	/// </summary>
	private MailProtectBoxRequest(int page) {
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.page = page;
	}
	public static MailProtectBoxRequest Create(int page) {
		return new MailProtectBoxRequest(page);
	}
	/// <summary>
	/// Builds the request against an explicit base URL; RequestFactory supplies the usual one, and
	/// a caller holding another base can call this directly with the same handlers.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs,
												  string stBaseURL)
	{
		// The endpoint name is appended with no separator added, so stBaseURL must already end
		// with whatever the server path needs between base and endpoint.
		string url = stBaseURL + "MailProtectBox.do";
		WWWForm form = new WWWForm();
		// Form values are strings, so the int goes through ToString; page 3 is posted as the field
		// page=3, with no range check here.
		form.AddField("page", page.ToString());
		// The tag passed here matches the __type that MailProtectBoxResponse sets, tying the
		// request to the response type ResponseFactory creates.
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "MailProtectBox", funcs);
		// Marks this call as one made with an existing session; the Option calls further down set
		// false instead.
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs) {
		// Mail calls use NetworkContext.baseURL read at the moment the request is built, so a
		// change to it affects only requests built after the change.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	/// <summary>
	/// Static, so it can serve as the response delegate without an instance; each call returns a
	/// new object, so responses are never shared between requests.
	/// </summary>
	public static ServerWebResponse ResponseFactory() {
		return new MailProtectBoxResponse();
	}
}
/// <summary>
/// Holds the decoded MailProtectBox reply: the mail entries of one page plus the current and last
/// page numbers.
/// </summary>
public class MailProtectBoxResponse : ServerWebResponse {
	// Response params.
	public SSvMailProtectList[] mail_list;
	public Int32 cur_page;
	public Int32 max_page;
	/// <summary>
	/// Defaults stand until parsing fills them: mail_list stays null, not an empty array, when the
	/// parser sets nothing, so readers must check for null.
	/// </summary>
	public MailProtectBoxResponse() {
		mail_list = null;
		cur_page = 0;
		max_page = 0;
		__type = "MailProtectBox";
	}
	/// <summary>
	/// Wraps the parse helper's enumerator so that one exception thrown while stepping the parser
	/// ends parsing quietly instead of escaping to the caller.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
		IEnumerator e = ServerResponseParseHelper.ParseClass_MailProtectBoxResponse(dictionary, this);
		// Runs the helper one step at a time; each step may fill part of this object.
		while(true) {
			// C# forbids yield return inside a try block that has a catch clause, so only MoveNext
			// sits inside the try and the yield follows after it.
			try {
				if(!e.MoveNext()) {
					break;
				}
			} catch(Exception exc) {

				// Records the failure on the response and stops; fields the parser had not reached
				// keep the defaults set in the constructor.
				SetException(exc);
				break;
			}
			// Yields the helper's enumerator object itself each step, so the caller advances once
			// for each step the helper takes.
			yield return e;
		}
	}
}
/// <summary>
/// Request that sends one mail from user_id to one or more recipient names with a subject and body.
/// </summary>
public class MailSendRequest : ServerWebRequestFunctions {
	public int user_id;
	public string[] to_name;
	public string subject;
	public string body;
	private MailSendRequest(int user_id, string[] to_name, string subject, string body) {
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.user_id = user_id;
		this.to_name = to_name;
		this.subject = subject;
		this.body = body;
	}
	public static MailSendRequest Create(int user_id, string[] to_name, string subject, string body) {
		return new MailSendRequest(user_id, to_name, subject, body);
	}
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs,
												  string stBaseURL)
	{
		string url = stBaseURL + "MailSend.do";
		WWWForm form = new WWWForm();
		form.AddField("user_id", user_id.ToString());
		// Each name becomes its own to_name field, so the key repeats: names a and b post
		// to_name=a and to_name=b. A null or empty array adds no to_name field at all, and
		// ToString is called on every element, so each must be non-null.
		if(to_name != null && to_name.Length > 0) {
		foreach(string val in to_name)
		form.AddField("to_name", val.ToString());
	}
		// subject and body go in as given, after the names, with no length or empty check here.
		form.AddField("subject", subject);
		form.AddField("body", body);
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "MailSend", funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs) {
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	public static ServerWebResponse ResponseFactory() {
		return new MailSendResponse();
	}
}
/// <summary>
/// Carries no fields of its own; only the outcome recorded by the base class and the parse helper
/// matters for MailSend.
/// </summary>
public class MailSendResponse : ServerWebResponse {
	// Response params.
	public MailSendResponse() {
		__type = "MailSend";
	}
	/// <summary>
	/// Same wrapper as MailProtectBoxResponse: a throw inside the helper is stored through
	/// SetException and ends the loop.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
		IEnumerator e = ServerResponseParseHelper.ParseClass_MailSendResponse(dictionary, this);
		while(true) {
			try {
				if(!e.MoveNext()) {
					break;
				}
			} catch(Exception exc) {

				SetException(exc);
				break;
			}
			yield return e;
		}
	}
}
/// <summary>
/// Request for one page of the MailSentBox listing; built exactly like the MailProtectBox request
/// apart from the endpoint and tag.
/// </summary>
public class MailSentBoxRequest : ServerWebRequestFunctions {
	public int page;
	private MailSentBoxRequest(int page) {
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.page = page;
	}
	public static MailSentBoxRequest Create(int page) {
		return new MailSentBoxRequest(page);
	}
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs,
												  string stBaseURL)
	{
		// Endpoint name concatenated straight onto the base URL, as with the other mail calls.
		string url = stBaseURL + "MailSentBox.do";
		WWWForm form = new WWWForm();
		form.AddField("page", page.ToString());
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "MailSentBox", funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs) {
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	public static ServerWebResponse ResponseFactory() {
		return new MailSentBoxResponse();
	}
}
/// <summary>
/// Decoded sent-box page, with the same shape as the protect-box reply but holding SSvMailSentList
/// entries.
/// </summary>
public class MailSentBoxResponse : ServerWebResponse {
	// Response params.
	public SSvMailSentList[] mail_list;
	public Int32 cur_page;
	public Int32 max_page;
	/// <summary>
	/// mail_list starts null and the page numbers start at 0 until the parser sets them.
	/// </summary>
	public MailSentBoxResponse() {
		mail_list = null;
		cur_page = 0;
		max_page = 0;
		__type = "MailSentBox";
	}
	/// <summary>
	/// Same exception-to-SetException wrapper as the other responses.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
		IEnumerator e = ServerResponseParseHelper.ParseClass_MailSentBoxResponse(dictionary, this);
		while(true) {
			try {
				if(!e.MoveNext()) {
					break;
				}
			} catch(Exception exc) {

				SetException(exc);
				break;
			}
			yield return e;
		}
	}
}
/// <summary>
/// Request that opens a single mail, picked by box id and mail id; mail_view_type is posted as a
/// third integer next to them.
/// </summary>
public class MailShowMessageRequest : ServerWebRequestFunctions {
	public int mail_box_id;
	public int mail_id;
	public int mail_view_type;
	private MailShowMessageRequest(int mail_box_id, int mail_id, int mail_view_type) {
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.mail_box_id = mail_box_id;
		this.mail_id = mail_id;
		this.mail_view_type = mail_view_type;
	}
	public static MailShowMessageRequest Create(int mail_box_id, int mail_id, int mail_view_type) {
		return new MailShowMessageRequest(mail_box_id, mail_id, mail_view_type);
	}
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs,
												  string stBaseURL)
	{
		string url = stBaseURL + "MailShowMessage.do";
		WWWForm form = new WWWForm();
		// All three ints are posted as decimal strings in this order; the server receives them as
		// independent fields.
		form.AddField("mail_box_id", mail_box_id.ToString());
		form.AddField("mail_id", mail_id.ToString());
		form.AddField("mail_view_type", mail_view_type.ToString());
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "MailShowMessage", funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs) {
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	public static ServerWebResponse ResponseFactory() {
		return new MailShowMessageResponse();
	}
}
/// <summary>
/// Decoded single mail: text, sender, recipient list, ids of the neighbouring mails and several
/// integer flags, all exactly as sent by the server.
/// </summary>
public class MailShowMessageResponse : ServerWebResponse {
	// Response params.
	public Int32 mail_id;
	public string subject;
	public string body;
	public string from;
	public SSvMailSendList[] send_to_list;
	public Int32 from_user_id;
	public Int32 to_user_id;
	public Int32 protect_flg;
	public Int32 mail_box_id;
	public Int32 page;
	public Int32 is_system;
	public Int32 new_mail_id;
	public Int32 new_mail_box_id;
	public Int32 old_mail_id;
	public Int32 old_mail_box_id;
	public Int32 able_protect;
	/// <summary>
	/// Strings start empty rather than null, but send_to_list starts null, so only that field needs
	/// a null check when parsing leaves it unset.
	/// </summary>
	public MailShowMessageResponse() {
		mail_id = 0;
		subject = string.Empty;
		body = string.Empty;
		from = string.Empty;
		send_to_list = null;
		from_user_id = 0;
		to_user_id = 0;
		protect_flg = 0;
		mail_box_id = 0;
		page = 0;
		is_system = 0;
		new_mail_id = 0;
		new_mail_box_id = 0;
		old_mail_id = 0;
		old_mail_box_id = 0;
		able_protect = 0;
		__type = "MailShowMessage";
	}
	/// <summary>
	/// Same wrapper as the other responses; on a parser exception the fields keep these defaults.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
		IEnumerator e = ServerResponseParseHelper.ParseClass_MailShowMessageResponse(dictionary, this);
		while(true) {
			try {
				if(!e.MoveNext()) {
					break;
				}
			} catch(Exception exc) {

				SetException(exc);
				break;
			}
			yield return e;
		}
	}
}
/// <summary>
/// Request that reads stored options for an account name.
/// </summary>
public class OptionGetRequest : ServerWebRequestFunctions {
	public string account;
	private OptionGetRequest(string account) {
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.account = account;
	}
	public static OptionGetRequest Create(string account) {
		return new OptionGetRequest(account);
	}
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs,
												  string stBaseURL)
	{
		// Uses the same endpoint concatenation, but against whatever base URL RequestFactory
		// passes in.
		string url = stBaseURL + "OptionGet.do";
		WWWForm form = new WWWForm();
		// account is posted as a string; this call sends no numeric fields.
		form.AddField("account", account);
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "OptionGet", funcs);
		// Unlike the mail calls, this request is marked as not relying on an existing session.
		request.sessionExist = false;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs) {
		// Option calls take NetworkContext.commonURL instead of baseURL, so they go to whichever
		// server that base names.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.commonURL);
	}
	public static ServerWebResponse ResponseFactory() {
		return new OptionGetResponse();
	}
}
/// <summary>
/// Holds the option values returned for the account; param_array stays null until the parser sets
/// it.
/// </summary>
public class OptionGetResponse : ServerWebResponse {
	// Response params.
	public SSvOptionParam[] param_array;
	public OptionGetResponse() {
		param_array = null;
		__type = "OptionGet";
	}
	/// <summary>
	/// Same exception-to-SetException wrapper as the other responses.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
		IEnumerator e = ServerResponseParseHelper.ParseClass_OptionGetResponse(dictionary, this);
		while(true) {
			try {
				if(!e.MoveNext()) {
					break;
				}
			} catch(Exception exc) {

				SetException(exc);
				break;
			}
			yield return e;
		}
	}
}
/// <summary>
/// Request that stores options for an account; p holds the values to send.
/// </summary>
public class OptionSetRequest : ServerWebRequestFunctions {
	public string account;
	public string[] p;
	private OptionSetRequest(string account, string[] p) {
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.account = account;
		this.p = p;
	}
	public static OptionSetRequest Create(string account, string[] p) {
		return new OptionSetRequest(account, p);
	}
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs,
												  string stBaseURL)
	{
		string url = stBaseURL + "OptionSet.do";
		WWWForm form = new WWWForm();
		form.AddField("account", account);
		// Each element of p is posted under the repeated key p in array order, for example two
		// values give p=x and p=y; a null or empty array sends only account.
		if(p != null && p.Length > 0) {
		foreach(string val in p)
		form.AddField("p", val.ToString());
	}
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "OptionSet", funcs);
		// Same session flag and commonURL base as OptionGet.
		request.sessionExist = false;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs) {
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.commonURL);
	}
	public static ServerWebResponse ResponseFactory() {
		return new OptionSetResponse();
	}
}
/// <summary>
/// No response fields; parsing only records success or a caught exception.
/// </summary>
public class OptionSetResponse : ServerWebResponse {
	// Response params.
	public OptionSetResponse() {
		__type = "OptionSet";
	}
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
		IEnumerator e = ServerResponseParseHelper.ParseClass_OptionSetResponse(dictionary, this);
		while(true) {
			try {
				if(!e.MoveNext()) {
					break;
				}
			} catch(Exception exc) {

				SetException(exc);
				break;
			}
			yield return e;
		}
	}
}
/// <summary>
/// Request with no arguments: it asks whether a birthdate is already registered for the session
/// user.
/// </summary>
public class BirthdateCheckRegistRequest : ServerWebRequestFunctions {
	private BirthdateCheckRegistRequest() {
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
	}
	public static BirthdateCheckRegistRequest Create() {
		return new BirthdateCheckRegistRequest();
	}
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs,
												  string stBaseURL)
	{
		string url = stBaseURL + "BirthdateCheckRegist.do";
		// The form is posted empty; the session marked below is what lets the server tell which
		// user is asking.
		WWWForm form = new WWWForm();
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BirthdateCheckRegist", funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs) {
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	public static ServerWebResponse ResponseFactory() {
		return new BirthdateCheckRegistResponse();
	}
}
/// <summary>
/// Reply to the check: a registered flag as an int, the stored birthdate string and an age,
/// defaulting to 0, empty and 0.
/// </summary>
public class BirthdateCheckRegistResponse : ServerWebResponse {
	// Response params.
	public Int32 registered;
	public string birthdate;
	public Int32 age;
	public BirthdateCheckRegistResponse() {
		registered = 0;
		birthdate = string.Empty;
		age = 0;
		__type = "BirthdateCheckRegist";
	}
	/// <summary>
	/// Same exception-to-SetException wrapper as the other responses.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
		IEnumerator e = ServerResponseParseHelper.ParseClass_BirthdateCheckRegistResponse(dictionary, this);
		while(true) {
			try {
				if(!e.MoveNext()) {
					break;
				}
			} catch(Exception exc) {

				SetException(exc);
				break;
			}
			yield return e;
		}
	}
}
/// <summary>
/// Request that registers a birthdate given as three separate integers.
/// </summary>
public class BirthdateRegistRequest : ServerWebRequestFunctions {
	public int year;
	public int month;
	public int day;
	private BirthdateRegistRequest(int year, int month, int day) {
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.year = year;
		this.month = month;
		this.day = day;
	}
	public static BirthdateRegistRequest Create(int year, int month, int day) {
		return new BirthdateRegistRequest(year, month, day);
	}
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs,
												  string stBaseURL)
	{
		string url = stBaseURL + "BirthdateRegist.do";
		WWWForm form = new WWWForm();
		// Posted as three decimal fields with no date check here; month 13 or day 0 is sent
		// unchanged as 13 or 0, so any validation has to happen before Create or on the server.
		form.AddField("year", year.ToString());
		form.AddField("month", month.ToString());
		form.AddField("day", day.ToString());
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BirthdateRegist", funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs) {
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	public static ServerWebResponse ResponseFactory() {
		return new BirthdateRegistResponse();
	}
}
/// <summary>
/// Same fields as the check reply, so callers can read registered, birthdate and age the same way
/// after either call.
/// </summary>
public class BirthdateRegistResponse : ServerWebResponse {
	// Response params.
	public Int32 registered;
	public string birthdate;
	public Int32 age;
	public BirthdateRegistResponse() {
		registered = 0;
		birthdate = string.Empty;
		age = 0;
		__type = "BirthdateRegist";
	}
	/// <summary>
	/// Same exception-to-SetException wrapper as the other responses.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
		IEnumerator e = ServerResponseParseHelper.ParseClass_BirthdateRegistResponse(dictionary, this);
		while(true) {
			try {
				if(!e.MoveNext()) {
					break;
				}
			} catch(Exception exc) {

				SetException(exc);
				break;
			}
			yield return e;
		}
	}
}
/// <summary>
/// Request that asks the server to confirm an under-age purchase identified by the uuid string.
/// </summary>
public class ConfirmPurchaseUnderAgeRequest : ServerWebRequestFunctions {
	public string uuid;
	private ConfirmPurchaseUnderAgeRequest(string uuid) {
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.uuid = uuid;
	}
	public static ConfirmPurchaseUnderAgeRequest Create(string uuid) {
		return new ConfirmPurchaseUnderAgeRequest(uuid);
	}
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs,
												  string stBaseURL)
	{
		string url = stBaseURL + "ConfirmPurchaseUnderAge.do";
		WWWForm form = new WWWForm();
		// uuid is posted as given; the call relies on the session set below.
		form.AddField("uuid", uuid);
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ConfirmPurchaseUnderAge", funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs) {
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	public static ServerWebResponse ResponseFactory() {
		return new ConfirmPurchaseUnderAgeResponse();
	}
}
/// <summary>
/// Reply naming the item and its unique id, both empty strings until the parser fills them.
/// </summary>
public class ConfirmPurchaseUnderAgeResponse : ServerWebResponse {
	// Response params.
	public string item_id;
	public string uniq_id;
	public ConfirmPurchaseUnderAgeResponse() {
		item_id = string.Empty;
		uniq_id = string.Empty;
		__type = "ConfirmPurchaseUnderAge";
	}
	/// <summary>
	/// Same exception-to-SetException wrapper as the other responses.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
		IEnumerator e = ServerResponseParseHelper.ParseClass_ConfirmPurchaseUnderAgeResponse(dictionary, this);
		while(true) {
			try {
				if(!e.MoveNext()) {
					break;
				}
			} catch(Exception exc) {

				SetException(exc);
				break;
			}
			yield return e;
		}
	}
}
/// <summary>
/// Request that submits an App Store purchase: language, platform and store codes, the transaction
/// id, the receipt data, a presentbox int and the bundle id.
/// </summary>
public class CpBuyAppleRequest : ServerWebRequestFunctions {
	public int lang;
	public int platform;
	public int store;
	public string transaction_id;
	public string receipt_data;
	public int presentbox;
	public string bundle_id;
	private CpBuyAppleRequest(int lang, int platform, int store, string transaction_id, string receipt_data, int presentbox, string bundle_id) {
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.lang = lang;
		this.platform = platform;
		this.store = store;
		this.transaction_id = transaction_id;
		this.receipt_data = receipt_data;
		this.presentbox = presentbox;
		this.bundle_id = bundle_id;
	}
	public static CpBuyAppleRequest Create(int lang, int platform, int store, string transaction_id, string receipt_data, int presentbox, string bundle_id) {
		return new CpBuyAppleRequest(lang, platform, store, transaction_id, receipt_data, presentbox, bundle_id);
	}
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs,
												  string stBaseURL)
	{
		string url = stBaseURL + "CpBuyApple.do";
		WWWForm form = new WWWForm();
		// Ints go through ToString and strings go in unchanged; the seven fields are posted in the
		// order of the constructor parameters.
		form.AddField("lang", lang.ToString());
		form.AddField("platform", platform.ToString());
		form.AddField("store", store.ToString());
		form.AddField("transaction_id", transaction_id);
		form.AddField("receipt_data", receipt_data);
		form.AddField("presentbox", presentbox.ToString());
		form.AddField("bundle_id", bundle_id);
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "CpBuyApple", funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs) {
		// Swaps every http: in baseURL for https:, so a base with the http scheme is sent over
		// https. A base already starting https: holds no http: substring and stays as it is.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL.Replace("http:", "https:"));
	}
	public static ServerWebResponse ResponseFactory() {
		return new CpBuyAppleResponse();
	}
}
/// <summary>
/// Reply to the purchase with the resulting resource info and a cp_destination int.
/// </summary>
public class CpBuyAppleResponse : ServerWebResponse {
	// Response params.
	public SSvResourceInfo resource;
	public Int32 cp_destination;
	/// <summary>
	/// resource starts as a new SSvResourceInfo rather than null, so it can be read even when
	/// parsing stops before filling it; cp_destination defaults to 0.
	/// </summary>
	public CpBuyAppleResponse() {
		resource = new SSvResourceInfo();
		cp_destination = 0;
		__type = "CpBuyApple";
	}
	/// <summary>
	/// Same exception-to-SetException wrapper as the other responses.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {
		IEnumerator e = ServerResponseParseHelper.ParseClass_CpBuyAppleResponse(dictionary, this);
		while(true) {
			try {
				if(!e.MoveNext()) {
					break;
				}
			} catch(Exception exc) {

				SetException(exc);
				break;
			}
			yield return e;
		}
	}
}
/// <summary>
/// Google Play counterpart of CpBuyAppleRequest, with identical fields and form layout and only the
/// endpoint and tag changed.
/// </summary>
public class CpBuyGoogleRequest : ServerWebRequestFunctions {
	public int lang;
	public int platform;
	public int store;
	public string transaction_id;
	public string receipt_data;
	public int presentbox;
	public string bundle_id;
	private CpBuyGoogleRequest(int lang, int platform, int store, string transaction_id, string receipt_data, int presentbox, string bundle_id) {
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.lang = lang;
		this.platform = platform;
		this.store = store;
		this.transaction_id = transaction_id;
		this.receipt_data = receipt_data;
		this.presentbox = presentbox;
		this.bundle_id = bundle_id;
	}
	public static CpBuyGoogleRequest Create(int lang, int platform, int store, string transaction_id, string receipt_data, int presentbox, string bundle_id) {
		return new CpBuyGoogleRequest(lang, platform, store, transaction_id, receipt_data, presentbox, bundle_id);
	}
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs,
												  string stBaseURL)
	{
		// Same seven fields as the Apple call, posted in the same order to CpBuyGoogle.do.
		string url = stBaseURL + "CpBuyGoogle.do";
		WWWForm form = new WWWForm();
		form.AddField("lang", lang.ToString());
		form.AddField("platform", platform.ToString());
		form.AddField("store", store.ToString());
		form.AddField("transaction_id", transaction_id);
		form.AddField("receipt_data", receipt_data);
		form.AddField("presentbox", presentbox.ToString());
		form.AddField("bundle_id", bundle_id);
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "CpBuyGoogle", funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate,
												  ServerResponseDelegate rspErrDelegate,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
												  ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
												  ServerWebRequestFunctions funcs) {
		// Same http: to https: swap on baseURL as the Apple purchase, so both store purchases go
		// over https.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL.Replace("http:", "https:"));
	}
	public static ServerWebResponse ResponseFactory() {
		// Returns a new, separate response object for each request, as the other ResponseFactory
		// methods do.
		return new CpBuyGoogleResponse();
	}
}
