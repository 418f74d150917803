using UnityEngine;

public partial class iGUICode_World : MonoBehaviour
{
	// The interstitial ad stages: 0 waits for an ad to load, 1 can show it, 2 cools down.
	enum g_typePicStaue { noClick = 2, NeedLoad = 0, Ready = 1 }

	/// <summary>
	/// The check value over the balances, as the race scenes keep it at S[102]: the money, shares
	/// and clicks are summed first and the salt S[210] is appended to that sum.
	/// _nMode 0 tells whether g_str_hash still matches the balances, so a spend may go ahead;
	/// _nMode 2 seals the balances after a change, in g_str_hash and in the save.
	/// </summary>
	bool SecureCheck_value(int _nMode)
	{
		string tmpC = Md5Sum((int)g_obs_nMoney + (int)g_obs_Now_nFBShare + (int)g_obs_Now_nAdvClick + XML_DB.g_lis_BaseValue_S[210].sValue).ToLower();
		if (_nMode == 2)
		{
			g_str_hash = tmpC;
			ES2.Save<string>(tmpC, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[102].sValue);
			return true;
		}
		return (string)g_str_hash == tmpC;
	}

	/// <summary>
	/// Pays for a car part: pay type 0 in coins, pay type 1 in ad clicks. Nothing is taken unless
	/// the price is positive, the balance covers it and the check value holds.
	/// </summary>
	bool CarDetail_Buying(int _payType, int _nPrice)
	{
		if (_nPrice <= 0 || SecureCheck_value(0) == false)
			return false;
		if (_payType == 0)
		{
			if (g_obs_nMoney < _nPrice)
				return false;
			g_obs_nMoney -= _nPrice;
			ES2.Save((int)g_obs_nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue);
		}
		else
		{
			if (g_obs_Now_nAdvClick < _nPrice)
				return false;
			g_obs_Now_nAdvClick -= _nPrice;
			ES2.Save((int)g_obs_Now_nAdvClick, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[30].sValue);
		}
		SecureCheck_value(2);
		return true;
	}

	/// <summary>
	/// After a part purchase the balances and the detail view of the car are shown anew.
	/// </summary>
	void CarDetail_Display_Update(int _type)
	{
		Update_Label_moeny_now();
		CarDetail_Display_FULL();
	}

	/// <summary>
	/// Puts colour _nColor on the selected car's model, as Car_Skin_Init does for every car.
	/// </summary>
	void Change_Car_Skin(int _nColor)
	{
		GameObject car = GameObject.FindWithTag(XML_DB.g_lis_BaseValue_S[78].sValue + g_nCarSel);
		foreach (carSkin child in car.GetComponentsInChildren<carSkin>())
		{
			child.Skin_Change(g_nCarSel, _nColor);
		}
	}
}
