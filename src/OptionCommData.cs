/*
 * Registers a transfer password for an account with the server. The request carries the account
 * plus the secure id and UUID from a LoginUtil.LoginInfo built with the saved UUID. It sends a
 * digest of the password in place of the password itself. The callback passes on only the success
 * flag, and the return value says whether the request was issued at all.
 */
using UnityEngine;

public class OptionCommData : SimServerComm
{
    void Awake()
    {
    }

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public bool RequestTransferPasswordSet(string account, string password, System.Action<bool> delg)
    {
        var loginInfo = new LoginUtil.LoginInfo(account, SaveContext.UUID, 0);
        var digest = LoginUtil.GetPasswordDigest(password);
        var isRequested = RequestComm(
            CommonAccountTransferPasswordRegistRequest.Create(loginInfo.account, loginInfo.secure_id, loginInfo.uuid, digest),
            (success, response) =>
            {
                if (success)
                {
                    var res = response as CommonAccountTransferPasswordRegistResponse;
                }
                if (delg != null)
                {
                    delg(success);
                }
            }, null, null);

        return isRequested;
    }
}
