using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The race scene's data: the track it is (g_s_nSceneID, from the scene's nSceneID), the saved
/// camera view, and the track's way points in driving order, the scene's objects SB_000, SB_001 …
/// (the names the way point dump in iGUICode_Scence0.button7_ClickUp reads; missing numbers are
/// skipped). g_bLoad_Done tells the race script that all of it is ready.
/// </summary>
public class gDat_Battle : MonoBehaviour
{
	public int nSceneID;

	public static bool g_bLoad_Done = false;
	public static int g_s_nSceneID;
	// 0 behind the car, 1 and 2 from the car, 3 the result camera.
	public static int g_nSet_View;
	public static List<Transform> lis_WayPoint = new List<Transform>();

	void Awake()
	{
		g_bLoad_Done = false;
		g_s_nSceneID = nSceneID;
	}

	void Start()
	{
		string tmpKey = XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_View].sValue;
		if (ES2.Exists(tmpKey))
			g_nSet_View = ES2.Load<int>(tmpKey);

		lis_WayPoint.Clear();
		for (int i = 0; i < 300; i++)
		{
			GameObject tmpObj = GameObject.Find("SB_" + i.ToString("000"));
			if (tmpObj)
				lis_WayPoint.Add(tmpObj.transform);
		}
		g_bLoad_Done = true;
	}
}
