using UnityEngine;
using iGUI;

/// <summary>
/// The script of the online rooms screen, which shares the menu scene; root2 is its iGUI root.
/// </summary>
public class iGUICode_ggs : MonoBehaviour
{
	[HideInInspector]public static iGUIRoot root2;
}
