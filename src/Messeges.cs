/*
 * Holds the string names of messages passed between parts of the game.
 */
using UnityEngine;

public class Messeges
{
    public const string WORD_DROP_DONE = "WORD_DROP_DONE";
    public const string SET_CHAT_HEAD_POS = "SET_CHAT_HEAD_POS";
	public const string SHARE_POPUP_CLOSED = "SHARE_POPUP_CLOSED";
}
