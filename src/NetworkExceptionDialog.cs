/*
 * Turns a network or download exception into a localized dialog message and an eight-hex-digit
 * error code, then shows it through ErrorDialogManager. Request is the entry point. GetMessage
 * builds the code by adding the caller's CALLER_ID, the exception kind from EXCEPTION_ID and
 * kind-specific detail in the low 16 bits. OpenMessageWindow then picks the dialog form. Two
 * static switches shape the flow: Disabled suppresses everything, and RecordExceptionEnable also
 * sends some exceptions to the server through NetworkExceptionConnector after the dialog is
 * opened.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using HTTP;

public class NetworkExceptionDialog
{
	/// <summary>
	/// Exception kinds occupy bits 16 to 23 of the error code, so EXCEPTION_MASK recovers the kind
	/// from a composed code. The low 16 bits are left for detail such as a status or an error code.
	/// </summary>
	public enum EXCEPTION_ID {
		UNKNOWN					 	= 0x000000,
		SOCKET						= 0x110000,
		WEB							= 0x120000,
		TIMEOUT						= 0x130000,
		UNIWEB_HTTP					= 0x140000,
		URIFORMAT					= 0x210000,
		STATUS_CODE					= 0x810000,
		VERSION_MISMATCH			= 0x820000,
		ABDOWNLOAD					= 0x830000,
		PARSE_DOWNLOAD_DATA			= 0x840000,
		SERVERWEBRESPONSE			= 0xA10000,
		JSONFORMAT					= 0xA20000,
		EXCEPTION_MASK				= 0xFF0000,
	}
	/// <summary>
	/// Caller values occupy the top byte, above the exception kind, so a code such as 0x1011274C
	/// reads as caller 0x10, kind 0x11 and detail 0x274C.
	/// </summary>
	public enum CALLER_ID {
		WEBACCESS_NORMAL			= 0x10000000,
		WEBACCESS_RETRY				= 0x11000000,
		WEBACCESS_MAINTENANCE		= 0x17000000,
		WEBACCESS_FATAL				= 0x18000000,
		WEBACCESS_DATAUPDATE		= 0x19000000,
		WEBERRHANDLER_BASEDATA		= 0x20000000,
		WEBERRHANDLER_BTLFIN		= 0x21000000,
		WEBERRHANDLER_DLURL			= 0x22000000,
		WEBERRHANDLER_DLURL_FATAL	= 0x23000000,
		WEBERRHANDLER_CONNMGR		= 0x24000000,
		WEBERRHANDLER_FIELDMGR		= 0x25000000,
		TITLE_FATAL					= 0x28000000,
		TITLE_TRANSFER_FAIL			= 0x29000000,
		DLMAIN_TEXT					= 0x41000000,
		DLMAIN_CONTENTS				= 0x42000000,
		ABMGR_DL					= 0x50000000,
		ASSETMGR_DL					= 0x51000000,
		RSAUTODOWNLOAD_DL			= 0x53000000,
		OPTION_BUNDLE_DL			= 0x54000000,
		DEBUGDLSIZE_DL				= 0x7F000000,
		CALLER_MASK					= 0x7F000000,
	}

	/// <summary>
	/// When true, Request also reports exceptions whose kind is UNKNOWN or PARSE_DOWNLOAD_DATA to
	/// the server.
	/// </summary>
	private static	bool							m_RecordExceptionEnable	= false;
	/// <summary>
	/// When true, Request returns at once: no dialog is shown and none of the passed delegates is
	/// called, including endDelegate.
	/// </summary>
	private static	bool							m_Disabled				= false;

	public static	bool							Disabled {
		get {
			return m_Disabled;
		}
		set {
			m_Disabled				= value;
		}
	}
	public static bool RecordExceptionEnable {
		get {
			return m_RecordExceptionEnable;
		}
		set {
			m_RecordExceptionEnable	= value;
		}
	}
	/// <summary>
	/// Shorthand for the full overload with no close or OK delegate.
	/// </summary>
	public static void Request(CALLER_ID id, Exception exception, Action endDelegate, string okText = null) {
		Request(id, exception, endDelegate, null, null, okText);
	}
	public static void Request(CALLER_ID id, Exception exception, Action endDelegate, Action closeDelegate, Action okDelegate, string okText = null) {
		if (Disabled) {
			return;
		}

		int			error_id	= 0;
		string		message		= GetMessage(id, exception, out error_id);

		// The dialog is opened before any server report is sent, and the report callback ignores
		// its result, so reporting does not affect what the user sees.
		OpenMessageWindow(exception, message, endDelegate, closeDelegate, okDelegate, okText);

		if (RecordExceptionEnable) {
			// This strips the caller byte and the low detail bits. A null exception leaves only
			// the caller id, so it counts as UNKNOWN and is reported as well.
			int kind_error_id	= error_id & (int)EXCEPTION_ID.EXCEPTION_MASK;
			if (kind_error_id == (int)EXCEPTION_ID.UNKNOWN || kind_error_id == (int)EXCEPTION_ID.PARSE_DOWNLOAD_DATA) {
				NetworkExceptionConnector connector	= new NetworkExceptionConnector();

				connector.RequestRecordClientError(
					exception,
					(bool success, ServerWebResponse response) => {
					});
			}
		}
	}
	/// <summary>
	/// Tries the exception against each known type in turn. The first match adds its kind and
	/// detail to error_id and returns the message, with the code in hex after a newline. error_id
	/// starts from the caller id, so a null exception yields the default message and the bare
	/// caller code.
	/// </summary>
	private static string GetMessage(CALLER_ID id, Exception exception, out int error_id) {
		error_id	= (int)id;
		if (exception != null) {
			ServerWebResponseException exception_swr					= exception as ServerWebResponseException;
			if (exception_swr != null) {
				error_id += (int)EXCEPTION_ID.SERVERWEBRESPONSE;
				return		exception_swr.Message;
			} else {
				WebException		exception_web		= exception as WebException;
				if (exception_web != null) {
					error_id				+= (int)EXCEPTION_ID.WEB;
					// The numeric value of WebExceptionStatus becomes the detail bits.
					error_id				+= (int)exception_web.Status;
					switch (exception_web.Status) {
					case WebExceptionStatus.Timeout:
						return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_NETWORK_TIMEOUT"), error_id);
					case WebExceptionStatus.ProtocolError:
						// Protocol errors also append the HTTP status in decimal after a colon;
						// for example, a 404 response ends in ":404)".
						return string.Format("{0}\n({1:X8}:{2:D3})", Localization.instance.Get("ERROR_NETWORK_DEFAULT"), error_id, (int)((HttpWebResponse)exception_web.Response).StatusCode);
					default:
						return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_NETWORK_DEFAULT"), error_id);
					}
				} else {
					SocketException	exception_socket	= exception as SocketException;
					if (exception_socket != null) {
						error_id			+= (int)EXCEPTION_ID.SOCKET;
						// Only the low 16 bits of the socket error code fit in the detail field.
						// For example, error 10060 (0x274C) from WEBACCESS_NORMAL gives 0x1011274C
						// and the timeout text.
						error_id			+= exception_socket.ErrorCode & 0xFFFF;
						switch (exception_socket.ErrorCode) {
						case 10051:
							return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_NETWORK_NOT_CONNECTED"), error_id);
						case 10060:
							return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_NETWORK_TIMEOUT"), error_id);
						default:
							return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_NETWORK_DEFAULT"), error_id);
						}
					} else {
						HTTPException exception_http		= exception as HTTPException;
						if (exception_http != null) {
							error_id			+= (int)EXCEPTION_ID.UNIWEB_HTTP;
							return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_NETWORK_DEFAULT"), error_id);
						} else {
							TimeoutException	exception_timeout	= exception as TimeoutException;
							if (exception_timeout != null) {
								error_id			+= (int)EXCEPTION_ID.TIMEOUT;
								return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_NETWORK_TIMEOUT"), error_id);
							} else {
								UriFormatException	exception_uri_format	= exception as UriFormatException;
								if (exception_uri_format != null) {
									error_id			+= (int)EXCEPTION_ID.URIFORMAT;
									return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_NETWORK_DEFAULT"), error_id);
								} else {
									StatusCodeException	exception_status_code	= exception as StatusCodeException;
									if (exception_status_code != null) {
										error_id			+= (int)EXCEPTION_ID.STATUS_CODE;
										// Formats the status as three decimal digits and parses
										// them as hex, so the hex display shows the status as
										// written. A 404 adds 0x404, which gives 0x10810404 for
										// WEBACCESS_NORMAL.
										error_id			+= Convert.ToInt32(string.Format("{0:D3}", (int)exception_status_code.statusCode), 16);
										return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_NETWORK_DEFAULT"), error_id);
									} else {
										AssetBundleData.VersionMismatchException exception_version_mismatch	= exception as AssetBundleData.VersionMismatchException;
										if (exception_version_mismatch != null) {
											error_id			+= (int)EXCEPTION_ID.VERSION_MISMATCH;
											return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_NETWORK_VERSION_MISMATCH_GOOGLEPLAY"), error_id);
										} else {
											AssetBundleDownloadException exception_asset_bundle_download	= exception as AssetBundleDownloadException;
											if (exception_asset_bundle_download != null) {
												error_id			+= (int)EXCEPTION_ID.ABDOWNLOAD;
												// The numeric value of the download error code is
												// the detail. File IO and EOF codes get their own
												// message; other codes depend on the retry flag.
												error_id			+= (int)exception_asset_bundle_download.errorCode;
												switch (exception_asset_bundle_download.errorCode) {
												case AssetBundleDownloadException.ERRORCODE.FILEIO:
												case AssetBundleDownloadException.ERRORCODE.FILEEOF:
													return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_ASSETBUNDLE_FILEIO_ERROR"), error_id);
												default:
													if (exception_asset_bundle_download.retry) {
														return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_NETWORK_RETRY"), error_id);
													} else {
														return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_NETWORK_DEFAULT"), error_id);
													}
												}
											} else {
												AssetBundleData.ParseDownloadDataException exception_pare_download_data	= exception as AssetBundleData.ParseDownloadDataException;
												if (exception_pare_download_data != null) {
													error_id			+= (int)EXCEPTION_ID.PARSE_DOWNLOAD_DATA;
													// Packs the low four bits of the major and minor
													// versions into the top two hex digits of the
													// detail, with splitCount added below them. For
													// example, major 2, minor 3 and splitCount 5 add
													// 0x2305.
													error_id			+= (exception_pare_download_data.dlMajorVer & 0x0F) << 12;
													error_id			+= (exception_pare_download_data.dlMinorVer & 0x0F) << 8;
													error_id			+= exception_pare_download_data.splitCount;
													return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_NETWORK_DEFAULT"), error_id);
												} else {
													JSONFormatException		exception_json_format	= exception as JSONFormatException;
													if (exception_json_format != null) {
														error_id			+= (int)EXCEPTION_ID.JSONFORMAT;
														error_id			+= exception_json_format.ErrorCode;
														return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_NETWORK_PROTOCOL"), error_id);
													} else {
														// An unrecognized wrapper defers to its inner
														// exception. The recursive call restarts error_id
														// from the caller id, so only the inner exception's
														// kind and detail appear in the code.
														if (exception.InnerException != null) {
															return GetMessage(id, exception.InnerException, out error_id);
														} else {
															// With nothing to unwrap, the kind stays UNKNOWN and
															// the first two ASCII bytes of the bare class name
															// become the detail. For example,
															// "System.InvalidOperationException: ..." trims to
															// "InvalidOperationException", which adds 0x496E
															// ('I' then 'n').
															string	class_name		= exception.ToString();
															if (class_name.IndexOf(':') >= 0) {
																class_name				= class_name.Substring(0, class_name.IndexOf(':'));
															}
															class_name					= class_name.Substring(class_name.LastIndexOf('.') + 1);

															byte[]	bytes_class_name	= System.Text.Encoding.ASCII.GetBytes(class_name);
															if (bytes_class_name.Length > 0) {
																error_id				+= (int)bytes_class_name[0] << 8;
															}
															if (bytes_class_name.Length > 1) {
																error_id				+= (int)bytes_class_name[1];
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return string.Format("{0}\n({1:X8})", Localization.instance.Get("ERROR_NETWORK_DEFAULT"), error_id);
	}
	/// <summary>
	/// Builds a text from the caller id's enum name in parentheses, then the exception's full type
	/// name and, on the next line, its message. With no exception, it notes that instead.
	/// </summary>
	private static string GetDebugMessage(CALLER_ID id, Exception exception) { 
		if (exception != null) {
			return string.Format("({0}){1}:\n{2}", id,exception.GetType().FullName, exception.Message);
		}
		return string.Format("({0})(no exception)", id);
	}
	/// <summary>
	/// A version mismatch ignores the caller's delegates and button text and shows a single
	/// download button. Both close and OK launch the app download page and then reopen the same
	/// dialog, so each press brings the dialog back.
	/// </summary>
	private static void OpenMessageWindow(Exception exception, string message, Action endDelegate, Action closeDelegate, Action okDelegate, string okText) {
		AssetBundleData.VersionMismatchException exception_version_mismatch	= exception as AssetBundleData.VersionMismatchException;
		if (exception_version_mismatch != null) {
			// Declared before it is assigned so the lambda can refer to itself when it reopens the
			// dialog.
			Action	downloadProc = null;
				downloadProc	= () => {
				ExternalBrowser.LaunchAppDownloadPage();
				OpenMessageWindow(exception, message, downloadProc, null, null, okText);
			};
			ErrorDialogManager.RequestSimple(message, "system", null, null, downloadProc, downloadProc, Localization.instance.Get("ERROR_BUTTON_DOWNLOAD"));
		} else {
			ErrorDialogManager.RequestSimple(message, "system", null, endDelegate, closeDelegate, okDelegate, okText);
		}
	}
}
