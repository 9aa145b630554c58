/*
 * Shows and hides the singleton activity indicator object and plays or stops its Animation. Each
 * call returns early when there is no instance or the object is already in the wanted state. As a
 * result, a repeated start does not restart the animation, and a stop while hidden does nothing.
 * The object starts hidden from OnSingletonAwake.
 */
using UnityEngine;

public class Indicator : SingletonBase< Indicator>
{
	public static void StartActivityIndicator()
	{
		if( SingletonBase< Indicator>.Instance == null) {
			return;
		}

		if ( SingletonBase< Indicator>.Instance.gameObject.activeSelf) {
			return;
		}

		SingletonBase< Indicator>.Instance.gameObject.SetActive( true);
		SingletonBase< Indicator>.Instance.gameObject.GetComponent<Animation>().Play();

	}

	public static void StopActivityIndicator()
	{
		if( SingletonBase< Indicator>.Instance == null) {
			return;
		}

		if ( !SingletonBase<Indicator>.Instance.gameObject.activeSelf) {
			return;
		}

		SingletonBase< Indicator>.Instance.gameObject.GetComponent<Animation>().Stop();
		SingletonBase< Indicator>.Instance.gameObject.SetActive( false);
	}

	protected override void OnSingletonAwake()
	{
		base.gameObject.SetActive( false);
	}

	protected override void OnSingletonDestroy()
	{
	}
}
