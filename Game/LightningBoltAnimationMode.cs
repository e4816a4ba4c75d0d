/*
 * Four lightning bolt animation modes, None at 0 through PingPong at 3.
 */
using System;

public enum LightningBoltAnimationMode
{
	None,
	Random,
	Loop,
	PingPong
}
