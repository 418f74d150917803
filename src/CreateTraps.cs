using UnityEngine;

/// <summary>
/// The track's traps. g_b_Allow lets them work: the race scene sets it at the start signal and
/// clears it on a restart.
/// </summary>
public class CreateTraps : MonoBehaviour
{
	public static bool g_b_Allow = false;
}
