/// <summary>
/// Base of every *Request class. A request only holds its parameters and two factories: one builds
/// the ServerWebRequest (url, form, delegates) when the request is sent, the other builds the empty
/// response object the reply is parsed into.
/// </summary>
public class ServerWebRequestFunctions
{
	public delegate ServerWebRequest ServerWebRequestFactoryDelegate(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs);
	public delegate ServerWebResponse ServerResponseFactoryDelegate();

	public ServerWebRequestFactoryDelegate ReqFactoryDelegate;
	public ServerResponseFactoryDelegate RespFactoryDelegate;
}
