/*
 * Adds nothing to Displace; requires WaterBase and runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(WaterBase))]
public class GerstnerDisplace : Displace
{
}
