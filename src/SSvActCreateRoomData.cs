/*
 * Holds an id, a host name and a port number as public fields, with no logic.
 */
using UnityEngine;

public class SSvActCreateRoomData
{
	public int				spms_id;
	public string			spms_host;
	public ushort			spms_port;
}
