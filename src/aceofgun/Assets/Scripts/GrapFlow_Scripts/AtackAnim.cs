/*
 * Serializable pairing of an AnimString name with a DmgDelay value.
 */
using System;

[Serializable]
public class AtackAnim
{
	public string AnimString;

	public float DmgDelay;
}
