/*
 * Builds the web access objects at startup and then destroys itself. It creates a facade object
 * next to this one. For the first two SERVER_TYPE values it also creates a manager object under
 * the facade, holding a ServerWebAccessControl and a ServerWebAccessManager set up with that
 * type's settings. SIM gets encrypted parameters and the verbose flag; CHAT gets neither.
 */
using UnityEngine;

public class ServerWebAccessInitializer : MonoBehaviour
{
	void Awake()
	{
		var facade = new GameObject("webaccess_facade");
		facade.AddComponent<ServerWebRequestFacade>();
		facade.transform.parent = transform.parent;

		for (int serverType = 0; serverType < 2; serverType++)
		{
			var manager = new GameObject("webaccess_manager_" + (SERVER_TYPE)serverType);

			var manager_config = new ServerWebAccessManager.ConfigParam();
			var access_config = new ServerWebAccessControl.ConfigParam();
			switch ((SERVER_TYPE)serverType)
			{
			case SERVER_TYPE.SIM:
			{
				manager_config.verbose = true;
				access_config.encryptParam = true;
				access_config.stUserAgent = "DORBETOR Web Client for GC 2013";
				break;
			}
			case SERVER_TYPE.CHAT:
			{
				manager_config.verbose = false;
				access_config.encryptParam = false;
				access_config.stUserAgent = "DORBETOR Web Client for CHAT 2013";
				break;
			}
			}

			var access = manager.AddComponent<ServerWebAccessControl>().Init((SERVER_TYPE)serverType, access_config);
			manager.AddComponent<ServerWebAccessManager>().Init((SERVER_TYPE)serverType, access, manager_config);

			manager.transform.parent = facade.transform;
		}
		
		Destroy(gameObject);
	}
}
