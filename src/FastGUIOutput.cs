/*
 * Unity component that holds a public int-to-int dictionary, created empty, with no behavior of
 * its own.
 */
using System.Collections.Generic;

public class FastGUIOutput : UnityEngine.MonoBehaviour {
	public Dictionary<int, int> references = new Dictionary<int, int> ();
}
