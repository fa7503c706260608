/*
 * Defines three levels as an enum: normal, warn and error.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace rensarix.easy_debug
{
	public enum ColorType
	{
		/// <summary>
		/// Being first, normal is the default (zero) ColorType value.
		/// </summary>
		normal,
		warn,
		error
	}
}
