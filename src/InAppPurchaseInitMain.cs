/*
 * Waits until the purchase controller is ready and has no pending transactions, then sets
 * IsPurchaseReady. The steps are chained by assigning m_Proc.Func, which Update runs through
 * Execute each frame. Init either restarts an already prepared controller or starts its
 * initialization and polls in WaitInit, and both paths then move on to
 * CheckUnprocessedTransaction.
 */
using UnityEngine;

public class InAppPurchaseInitMain : SingletonBase<InAppPurchaseInitMain>
{
	Procedure m_Proc = new Procedure();

	public bool IsPurchaseReady { get; set; }

	void Start()
	{
		m_Proc.Func = Init;
	}

	void Update()
	{
		m_Proc.Execute();
	}

	protected override void OnSingletonAwake()
	{
		IsPurchaseReady = false;
	}

	protected override void OnSingletonDestroy()
	{

	}

	void SendCompleteFadein()
	{
	}

	void SendCompleteConnect()
	{
	}

	void SendCompleteAssetBundle()
	{
	}

	void SendCompleteFadeout()
	{
	}

	void SendMessageBack()
	{
	}

	void Init()
	{
		if (SingletonBase<InAppPurchaseControl>.Instance.IsPrepared())
		{
			SingletonBase<InAppPurchaseControl>.Instance.Restart();
			m_Proc.Func = CheckUnprocessedTransaction;
		}
		else
		{
			SingletonBase<InAppPurchaseControl>.Instance.StartInitialize();
			m_Proc.Func = WaitInit;
		}
	}

	void WaitInit()
	{
		if (SingletonBase<InAppPurchaseControl>.Instance.IsPrepared())
		{
			m_Proc.Func = CheckUnprocessedTransaction;
		}
	}

	void CheckUnprocessedTransaction()
	{
		if (SingletonBase<InAppPurchaseControl>.Instance.GetTransactionNum() <= 0)
		{
			IsPurchaseReady = true;
			// Clearing the step ends the sequence, and IsPurchaseReady stays true from then on.
			m_Proc.Func = null;
		}
	}
}
