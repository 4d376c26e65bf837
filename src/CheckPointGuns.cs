using UnityEngine;

/// <summary>
/// A gun checkpoint the player keeps a list of; callers use none of its members.
/// </summary>
public class CheckPointGuns : MonoBehaviour {
}
