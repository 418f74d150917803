/// <summary>
/// The online play state that the menu and the race scenes share.
/// </summary>
public class work_ggs
{
	public static bool g_b_Hide_Ranking = false;
	public static bool g_b_Hide_Game_FB = false;
	// The stage of an online game, which the menu follows (2 to 3, 5 to 6, 12 to 13).
	public static int g_n_Stage_Game = 0;
	// The score of the last online race, until the menu has shown it.
	public static int g_Result_Score_Got = 0;
	public static int g_nRec_Daily_Score_Multi = 0;
	public static int g_nRec_Acc_Score_Multi = 0;
}
