/*
 * Declares four serializable named options: None, InitTransfer, PermaTransfer and PermaLocked.
 */
using System;

using UnityEngine;

[System.Serializable]
public enum MovementTransferOnJump
{
	None,
	InitTransfer,
	PermaTransfer,
	PermaLocked,
}
