using UnityEngine;

/// <summary>
/// The race camera, on Camera.main: it follows target, the player's car, with the field of view
/// CamFOV. View 0 (gDat_Battle.g_nSet_View) is behind the car at distance, views 1 and 2 look
/// ahead from the car, low and high, and view 3, the result camera, looks at the car from the front.
/// </summary>
public class camfollow : MonoBehaviour
{
	public Transform target;
	public static float CamFOV = 50.0f;
	public static float distance = 9.0f;

	void LateUpdate()
	{
		if (!target)
			return;
		Camera tmpCam = GetComponent<Camera>();
		if (tmpCam)
			tmpCam.fieldOfView = CamFOV;

		switch (gDat_Battle.g_nSet_View)
		{
		case 1:
		case 2:
			transform.position = target.position + Vector3.up * gDat_Battle.g_nSet_View;
			transform.rotation = target.rotation;
			break;
		default:
			float tmpDist = gDat_Battle.g_nSet_View == 3 ? -distance : distance;
			transform.position = target.position - target.forward * tmpDist + Vector3.up * 3.0f;
			transform.LookAt(target.position);
			break;
		}
	}
}
