/// <summary>
/// Reports a client-side exception to the server. It turns the whole exception chain into text and
/// sends it, together with account, device and version details, in a
/// CommonRecordClientErrorLogRequest through the inherited Request method.
/// </summary>
public class NetworkExceptionConnector : ConnectBase
{
	private static ServerWebAccessManager.ErrorMessageHandler onClientExceptionError;
	private static ServerWebAccessManager.ErrorMessageHandler onClientExceptionErrorFatal;

	/// <summary>クライアント側での例外発生</summary>
	public void RequestRecordClientError(System.Exception exception, System.Action<bool, ServerWebResponse> dlgt)
	{
		string stackTrace = string.Empty;
		// Walks from the outer exception inward, so an exception that wraps one inner exception
		// produces two blocks of type name, message and stack trace, outermost first.
		for (System.Exception e = exception; e != null; e = e.InnerException)
		{
			stackTrace += string.Format("{0}:\n{1}\n{2}\n", e.GetType().FullName, e.Message, e.StackTrace);
		}

		// A null clDataVer is sent as an empty string, and the three version parts are joined with
		// dots, for example 1.4.2.
		Request(CommonRecordClientErrorLogRequest.Create(
			SaveContext.loginAccount, LoginUtil.GetLoginSecureID(SaveContext.loginAccount),
			UnityEngine.SystemInfo.operatingSystem, UnityEngine.SystemInfo.deviceModel,
			BundleInfo.GetBuildVersion(),
			(DataContext.clDataVer != null) ? DataContext.clDataVer : string.Empty,
			string.Format("{0}.{1}.{2}", ABD.MajorVer, ABD.MinorVer, ABD.RevisionVer),
			ABD.PATCH_SERVER_URL + ABD.DOWNLOAD_TEXT_FILE, stackTrace),
		(bool success, ServerWebResponse response)=>{
				// The result is dropped when dlgt is null.
				if (dlgt != null)
				dlgt(success, response);		},
		// error
		false, (ServerWebResponse response) => { return true; },
		// errorFatal
		(ServerWebResponse response) => { return true; }
		);
	}
}
