/*
 * Gives names to positions in the XML_DB tables as compile-time constants, so each number is
 * copied into every place that uses it. Only the listed save slots have names, and the numbering
 * skips, for instance from 53 to 58.
 */
namespace NS
{
	/// <summary>
	/// Indexes into XML_DB's base tables. Data_Save_N is the S index N-1 of a save key.
	/// </summary>
	public static class Code
	{
		/// <summary>
		/// Its value 0 is also Data_Save_1's, so both names give the first entry of a table.
		/// </summary>
		public const int base_default_value_1 = 0;
		// The starting check value that goes with the starting balances.
		public const int cheat_1 = 250;
		/// <summary>
		/// These are list positions, not nID values, because Load_Data appends S entries in file
		/// order. Index 0 of g_lis_BaseValue_S is the money key: CarDetail_Buying saves the coin
		/// balance under g_obs_SaveFile plus S[0].sValue.
		/// </summary>
		public const int Data_Save_1 = 0;
		public const int Data_Save_2 = 1;
		public const int Data_Save_3 = 2;
		public const int Data_Save_4 = 3;
		public const int Data_Save_5 = 4;
		public const int Data_Save_6 = 5;
		public const int Data_Save_7 = 6;
		public const int Data_Save_8 = 7;
		public const int Data_Save_9 = 8;
		public const int Data_Save_10 = 9;
		public const int Data_Save_11 = 10;
		public const int Data_Save_12 = 11;
		/// <summary>
		/// No constant names index 12, which is the key XML_DB.Awake reads the saved language from.
		/// </summary>
		public const int Data_Save_14 = 13;
		public const int Data_Save_15 = 14;
		public const int Data_Save_16 = 15;
		public const int Data_Save_17 = 16;
		public const int Data_Save_18 = 17;
		public const int Data_Save_19 = 18;
		public const int Data_Save_20 = 19;
		public const int Data_Save_21 = 20;
		public const int Data_Save_22 = 21;
		public const int Data_Save_23 = 22;
		public const int Data_Save_24 = 23;
		public const int Data_Save_25 = 24;
		public const int Data_Save_26 = 25;
		public const int Data_Save_27 = 26;
		public const int Data_Save_28 = 27;
		public const int Data_Save_29 = 28;
		public const int Data_Save_30 = 29;
		public const int Data_Save_31 = 30;
		/// <summary>
		/// Index 30 holds the key of the ad click balance that CarDetail_Buying saves.
		/// </summary>
		public const int Data_Save_32 = 31;
		public const int Data_Save_33 = 32;
		public const int Data_Save_34 = 33;
		public const int Data_Save_35 = 34;
		public const int Data_Save_36 = 35;
		public const int Data_Save_37 = 36;
		public const int Data_Save_38 = 37;
		public const int Data_Save_39 = 38;
		public const int Data_Save_40 = 39;
		public const int Data_Save_41 = 40;
		public const int Data_Save_42 = 41;
		public const int Data_Save_43 = 42;
		public const int Data_Save_44 = 43;
		public const int Data_Save_45 = 44;
		public const int Data_Save_46 = 45;
		public const int Data_Save_47 = 46;
		public const int Data_Save_48 = 47;
		public const int Data_Save_49 = 48;
		public const int Data_Save_50 = 49;
		public const int Data_Save_51 = 50;
		public const int Data_Save_52 = 51;
		public const int Data_Save_53 = 52;
		public const int Data_Save_58 = 57;
		public const int Data_Save_59 = 58;
		public const int Data_Save_60 = 59;
		public const int Data_Save_61 = 60;
		public const int Data_Save_62 = 61;
		public const int Data_Save_63 = 62;
		public const int Data_Save_64 = 63;
		public const int Data_Save_65 = 64;
		public const int Data_Save_66 = 65;
		public const int Data_Save_67 = 66;
		public const int Data_Save_68 = 67;
		public const int Data_Save_69 = 68;
		public const int Data_Save_70 = 69;
		/// <summary>
		/// Index 78 is the tag prefix of the menu's car models: car i gets S[78] plus i as its tag,
		/// and Change_Car_Skin finds it again by that tag.
		/// </summary>
		public const int Data_Save_79 = 78;
		public const int Data_Save_85 = 84;
		public const int Data_Save_87 = 86;
		/// <summary>
		/// Index 102 is the key under which SecureCheck_value saves the check value.
		/// </summary>
		public const int Data_Save_103 = 102;
		public const int Data_Save_198 = 197;
		public const int Data_Save_199 = 198;
		public const int Data_Save_201 = 200;
		public const int Data_Save_216 = 215;
		public const int Data_Save_217 = 216;
		public const int Data_Save_218 = 217;
		public const int Data_Save_222 = 221;
		public const int Data_Save_230 = 229;
		public const int Data_Save_231 = 230;
		public const int Data_Save_232 = 231;
		public const int Data_Save_233 = 232;
		public const int Data_Save_234 = 233;
		public const int Data_Save_235 = 234;
		public const int Data_Save_236 = 235;
		public const int Data_Save_237 = 236;
		public const int Data_Save_238 = 237;
		public const int Data_Save_239 = 238;
		public const int Data_Save_245 = 244;
		public const int Data_Save_246 = 245;
		public const int Data_Save_249 = 248;
		public const int Data_Save_250 = 249;
	}
}
