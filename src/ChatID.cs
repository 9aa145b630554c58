/*
 * Tags its object with a chat ID set on the component.
 */
using UnityEngine;

public class ChatID : MonoBehaviour
{
	public ACT_CHAT_ID chatID;
}
