/// <summary>
/// The game's shared enums: the sound effect numbers that XML_DB.SndEffect_Play takes, and the
/// platform IDs of g_nSel_PlatformID (0 google … 5 samsung, as the menu's Start names them).
/// </summary>
public class X2EditorZ_GameManger
{
	public enum SNDEFFECT_FILE { CLICK_1 }
	public enum ENUM_PLATFORM { GOOGLE, CHINA, IOS, WP, AMAZON, SAMSUNG, FB }
}
