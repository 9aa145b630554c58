/*
 * Declares two integer constants, 1351 and 1350, in descending order.
 */
using UnityEngine;

public class FOXDef
{
	public const int LTVTAG_TUTORIAL_FINISH = 1351;
	public const int LTVTAG_IN_APP_PURCHASE = 1350;
}
