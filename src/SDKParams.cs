/*
 * A string-keyed dictionary of arbitrary values that adds no members of its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class SDKParams : Dictionary<string, object>
{
	
}
