using UnityEngine;

/// <summary>
/// SoundManager declares a field of this type and never uses it.
/// </summary>
public class GameManager : MonoBehaviour
{
}
