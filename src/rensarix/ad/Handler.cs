/*
 * Declares a parameterless, void-returning delegate type for callbacks in the ad namespace.
 */
using UnityEngine;

namespace rensarix.ad
{
	public delegate void Handler();
}
