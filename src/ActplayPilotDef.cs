/*
 * Declares one integer constant, compiled into callers as a literal.
 */
using UnityEngine;

public class ActplayPilotDef
{
	public const int AMURO_RAY = 8010101;
}
