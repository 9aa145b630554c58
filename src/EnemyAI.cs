/*
 * Tags its object with an enemy AI type set on the component.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
	public ACT_EN_AI enemyAI;
}
