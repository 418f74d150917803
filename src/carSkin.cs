using UnityEngine;

/// <summary>
/// One painted part of a car model. Skin_Change puts the texture of a car's colour on it.
/// </summary>
public class carSkin : MonoBehaviour
{
	public int g_nColor = 0;

	public void Skin_Change(int _nCar, int _nColor)
	{
		g_nColor = _nColor;
		renderer.material.mainTexture = Resources.Load("car/car" + _nCar + "_" + _nColor) as Texture;
	}
}
