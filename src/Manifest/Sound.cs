/*
 * Maps identifiers to slash-separated paths under a Sound root, split into music, sfx and vo
 * subfolders that follow each identifier's prefix. Every value is a compile-time constant, so it
 * can serve as a switch case label or attribute argument, and it is copied into every assembly
 * that references it, which then has to be rebuilt when a path changes. The paths carry no file
 * extension. No two constants share a value, so a path string maps back to exactly one identifier.
 */
namespace Manifest
{
	public static class Sound
	{
		/// <summary>
		/// NONE is the only value here without the "Sound/" prefix that every other constant
		/// carries.
		/// </summary>
		public const string NONE = "";
		/// <summary>
		/// The music tracks run 01 to 07 with two-digit zero padding and no gaps, so
		/// "Sound/music/Music_APP_" plus n formatted as D2 always hits a constant for n from 1 to
		/// 7; n = 3 gives "Sound/music/Music_APP_03", the value of Music_APP_03.
		/// </summary>
		public const string Music_APP_01 = "Sound/music/Music_APP_01";
		public const string Music_APP_02 = "Sound/music/Music_APP_02";
		public const string Music_APP_03 = "Sound/music/Music_APP_03";
		public const string Music_APP_04 = "Sound/music/Music_APP_04";
		public const string Music_APP_05 = "Sound/music/Music_APP_05";
		public const string Music_APP_06 = "Sound/music/Music_APP_06";
		public const string Music_APP_07 = "Sound/music/Music_APP_07";
		/// <summary>
		/// Named effects come before the numbered SFX_APP series and share the Sound/sfx/ folder.
		/// Each one's last path segment matches its identifier's case exactly, and C# string
		/// equality is case-sensitive by default, so "Sound/sfx/a_connection" is not equal to
		/// A_connection.
		/// </summary>
		public const string A_connection = "Sound/sfx/A_connection";
		/// <summary>
		/// The three car_reward entries differ only in the digit after "reward", 1 to 3, in both
		/// the identifier and the path.
		/// </summary>
		public const string car_reward1_bgnoise = "Sound/sfx/car_reward1_bgnoise";
		public const string car_reward2_bgnoise = "Sound/sfx/car_reward2_bgnoise";
		public const string car_reward3_bgnoise = "Sound/sfx/car_reward3_bgnoise";
		public const string coins_drop_chunky1_high = "Sound/sfx/coins_drop_chunky1_high";
		public const string gate_transition = "Sound/sfx/gate_transition";
		/// <summary>
		/// Here the identifier does not mirror the path: the file name contains hyphens, which a C#
		/// identifier cannot hold, and its middle part differs too. A path rebuilt from this
		/// identifier's name therefore equals no constant in this class.
		/// </summary>
		public const string Metal_Drop_KevanGC_400980163 = "Sound/sfx/Metal_Drop-SoundUser-400980163";
		/// <summary>
		/// SFX_APP numbers use two-digit zero padding but are not consecutive, since 02, 43, 56 and
		/// 59 have no constant. Formatting 2 into "Sound/sfx/SFX_APP_{0:D2}" gives
		/// "Sound/sfx/SFX_APP_02", which equals none of these values, so counting through the range
		/// cannot be relied on.
		/// </summary>
		public const string SFX_APP_01 = "Sound/sfx/SFX_APP_01";
		public const string SFX_APP_03 = "Sound/sfx/SFX_APP_03";
		public const string SFX_APP_04 = "Sound/sfx/SFX_APP_04";
		public const string SFX_APP_05 = "Sound/sfx/SFX_APP_05";
		public const string SFX_APP_06 = "Sound/sfx/SFX_APP_06";
		public const string SFX_APP_07 = "Sound/sfx/SFX_APP_07";
		public const string SFX_APP_08 = "Sound/sfx/SFX_APP_08";
		public const string SFX_APP_09 = "Sound/sfx/SFX_APP_09";
		public const string SFX_APP_10 = "Sound/sfx/SFX_APP_10";
		public const string SFX_APP_11 = "Sound/sfx/SFX_APP_11";
		public const string SFX_APP_12 = "Sound/sfx/SFX_APP_12";
		public const string SFX_APP_13 = "Sound/sfx/SFX_APP_13";
		public const string SFX_APP_14 = "Sound/sfx/SFX_APP_14";
		public const string SFX_APP_15 = "Sound/sfx/SFX_APP_15";
		public const string SFX_APP_16 = "Sound/sfx/SFX_APP_16";
		public const string SFX_APP_17 = "Sound/sfx/SFX_APP_17";
		/// <summary>
		/// A lettered variant keeps the base number and adds "_a". SFX_APP_17 and SFX_APP_17_a are
		/// two distinct paths, and neither value is derived from the other.
		/// </summary>
		public const string SFX_APP_17_a = "Sound/sfx/SFX_APP_17_a";
		public const string SFX_APP_18 = "Sound/sfx/SFX_APP_18";
		public const string SFX_APP_18_a = "Sound/sfx/SFX_APP_18_a";
		public const string SFX_APP_19 = "Sound/sfx/SFX_APP_19";
		public const string SFX_APP_20 = "Sound/sfx/SFX_APP_20";
		public const string SFX_APP_21 = "Sound/sfx/SFX_APP_21";
		public const string SFX_APP_22 = "Sound/sfx/SFX_APP_22";
		public const string SFX_APP_23 = "Sound/sfx/SFX_APP_23";
		/// <summary>
		/// SFX_APP_23 has three lettered variants, _a to _c, alongside its plain entry, and each is
		/// a separate path.
		/// </summary>
		public const string SFX_APP_23_a = "Sound/sfx/SFX_APP_23_a";
		public const string SFX_APP_23_b = "Sound/sfx/SFX_APP_23_b";
		public const string SFX_APP_23_c = "Sound/sfx/SFX_APP_23_c";
		public const string SFX_APP_24 = "Sound/sfx/SFX_APP_24";
		public const string SFX_APP_25 = "Sound/sfx/SFX_APP_25";
		public const string SFX_APP_26 = "Sound/sfx/SFX_APP_26";
		public const string SFX_APP_27 = "Sound/sfx/SFX_APP_27";
		public const string SFX_APP_28 = "Sound/sfx/SFX_APP_28";
		public const string SFX_APP_29 = "Sound/sfx/SFX_APP_29";
		public const string SFX_APP_30 = "Sound/sfx/SFX_APP_30";
		public const string SFX_APP_31 = "Sound/sfx/SFX_APP_31";
		public const string SFX_APP_32 = "Sound/sfx/SFX_APP_32";
		public const string SFX_APP_33 = "Sound/sfx/SFX_APP_33";
		public const string SFX_APP_34 = "Sound/sfx/SFX_APP_34";
		public const string SFX_APP_35 = "Sound/sfx/SFX_APP_35";
		public const string SFX_APP_36 = "Sound/sfx/SFX_APP_36";
		public const string SFX_APP_37 = "Sound/sfx/SFX_APP_37";
		public const string SFX_APP_38 = "Sound/sfx/SFX_APP_38";
		public const string SFX_APP_39 = "Sound/sfx/SFX_APP_39";
		public const string SFX_APP_40 = "Sound/sfx/SFX_APP_40";
		public const string SFX_APP_41 = "Sound/sfx/SFX_APP_41";
		public const string SFX_APP_42 = "Sound/sfx/SFX_APP_42";
		/// <summary>
		/// The numbering resumes at 44 after 42, with no constant between them.
		/// </summary>
		public const string SFX_APP_44 = "Sound/sfx/SFX_APP_44";
		public const string SFX_APP_45 = "Sound/sfx/SFX_APP_45";
		public const string SFX_APP_46 = "Sound/sfx/SFX_APP_46";
		public const string SFX_APP_47 = "Sound/sfx/SFX_APP_47";
		public const string SFX_APP_48 = "Sound/sfx/SFX_APP_48";
		public const string SFX_APP_49 = "Sound/sfx/SFX_APP_49";
		public const string SFX_APP_50 = "Sound/sfx/SFX_APP_50";
		public const string SFX_APP_51 = "Sound/sfx/SFX_APP_51";
		public const string SFX_APP_52 = "Sound/sfx/SFX_APP_52";
		public const string SFX_APP_53 = "Sound/sfx/SFX_APP_53";
		public const string SFX_APP_54 = "Sound/sfx/SFX_APP_54";
		public const string SFX_APP_55 = "Sound/sfx/SFX_APP_55";
		/// <summary>
		/// After 55 the numbers skip to 57 and then jump from 58 to 60.
		/// </summary>
		public const string SFX_APP_57 = "Sound/sfx/SFX_APP_57";
		public const string SFX_APP_58 = "Sound/sfx/SFX_APP_58";
		public const string SFX_APP_60 = "Sound/sfx/SFX_APP_60";
		/// <summary>
		/// Voice numbers use three-digit zero padding: 7 formatted as D3 gives "VO_007", the last
		/// segment of VO_007. HammerCharacter holds unpadded strings such as "VO_19", which do not
		/// equal the "VO_019" segment here, so the two sets cannot be matched by plain string
		/// comparison.
		/// </summary>
		public const string VO_001 = "Sound/vo/VO_001";
		public const string VO_002 = "Sound/vo/VO_002";
		public const string VO_003 = "Sound/vo/VO_003";
		public const string VO_004 = "Sound/vo/VO_004";
		public const string VO_005 = "Sound/vo/VO_005";
		public const string VO_006 = "Sound/vo/VO_006";
		public const string VO_007 = "Sound/vo/VO_007";
		public const string VO_008 = "Sound/vo/VO_008";
		public const string VO_009 = "Sound/vo/VO_009";
		public const string VO_010 = "Sound/vo/VO_010";
		public const string VO_011 = "Sound/vo/VO_011";
		public const string VO_012 = "Sound/vo/VO_012";
		public const string VO_013 = "Sound/vo/VO_013";
		public const string VO_014 = "Sound/vo/VO_014";
		public const string VO_015 = "Sound/vo/VO_015";
		public const string VO_016 = "Sound/vo/VO_016";
		public const string VO_017 = "Sound/vo/VO_017";
		public const string VO_018 = "Sound/vo/VO_018";
		public const string VO_019 = "Sound/vo/VO_019";
		/// <summary>
		/// Number 020 exists only as the lettered forms _a to _c. The D3-formatted path for 20,
		/// "Sound/vo/VO_020", equals none of these constants.
		/// </summary>
		public const string VO_020_a = "Sound/vo/VO_020_a";
		public const string VO_020_b = "Sound/vo/VO_020_b";
		public const string VO_020_c = "Sound/vo/VO_020_c";
		public const string VO_021 = "Sound/vo/VO_021";
		public const string VO_022 = "Sound/vo/VO_022";
		public const string VO_023 = "Sound/vo/VO_023";
		public const string VO_024 = "Sound/vo/VO_024";
		public const string VO_025 = "Sound/vo/VO_025";
		public const string VO_026 = "Sound/vo/VO_026";
		public const string VO_027 = "Sound/vo/VO_027";
		public const string VO_028 = "Sound/vo/VO_028";
		public const string VO_029 = "Sound/vo/VO_029";
		public const string VO_030 = "Sound/vo/VO_030";
		public const string VO_031 = "Sound/vo/VO_031";
		public const string VO_032 = "Sound/vo/VO_032";
		public const string VO_033 = "Sound/vo/VO_033";
		public const string VO_034 = "Sound/vo/VO_034";
		public const string VO_035 = "Sound/vo/VO_035";
		public const string VO_036 = "Sound/vo/VO_036";
		public const string VO_037 = "Sound/vo/VO_037";
		public const string VO_038 = "Sound/vo/VO_038";
		public const string VO_039 = "Sound/vo/VO_039";
		public const string VO_040 = "Sound/vo/VO_040";
		public const string VO_041 = "Sound/vo/VO_041";
		public const string VO_042 = "Sound/vo/VO_042";
		public const string VO_043 = "Sound/vo/VO_043";
		public const string VO_044 = "Sound/vo/VO_044";
		public const string VO_045 = "Sound/vo/VO_045";
		public const string VO_046 = "Sound/vo/VO_046";
		public const string VO_047 = "Sound/vo/VO_047";
		public const string VO_048 = "Sound/vo/VO_048";
		public const string VO_049 = "Sound/vo/VO_049";
		public const string VO_050 = "Sound/vo/VO_050";
		public const string VO_051 = "Sound/vo/VO_051";
		public const string VO_052 = "Sound/vo/VO_052";
		public const string VO_053 = "Sound/vo/VO_053";
		public const string VO_054 = "Sound/vo/VO_054";
		public const string VO_055 = "Sound/vo/VO_055";
		public const string VO_056 = "Sound/vo/VO_056";
		public const string VO_057 = "Sound/vo/VO_057";
		public const string VO_058 = "Sound/vo/VO_058";
		public const string VO_059 = "Sound/vo/VO_059";
		public const string VO_060 = "Sound/vo/VO_060";
		public const string VO_061 = "Sound/vo/VO_061";
		public const string VO_062 = "Sound/vo/VO_062";
		public const string VO_063 = "Sound/vo/VO_063";
		public const string VO_064 = "Sound/vo/VO_064";
		public const string VO_065 = "Sound/vo/VO_065";
		public const string VO_066 = "Sound/vo/VO_066";
		public const string VO_067 = "Sound/vo/VO_067";
		public const string VO_068 = "Sound/vo/VO_068";
		public const string VO_069 = "Sound/vo/VO_069";
		public const string VO_070 = "Sound/vo/VO_070";
		public const string VO_071 = "Sound/vo/VO_071";
		public const string VO_072 = "Sound/vo/VO_072";
		public const string VO_073 = "Sound/vo/VO_073";
		public const string VO_074 = "Sound/vo/VO_074";
		public const string VO_075 = "Sound/vo/VO_075";
		public const string VO_076 = "Sound/vo/VO_076";
		public const string VO_077 = "Sound/vo/VO_077";
		public const string VO_078 = "Sound/vo/VO_078";
		public const string VO_079 = "Sound/vo/VO_079";
		public const string VO_080 = "Sound/vo/VO_080";
		public const string VO_081 = "Sound/vo/VO_081";
		public const string VO_082 = "Sound/vo/VO_082";
		public const string VO_083 = "Sound/vo/VO_083";
		public const string VO_084 = "Sound/vo/VO_084";
		public const string VO_085 = "Sound/vo/VO_085";
		public const string VO_086 = "Sound/vo/VO_086";
		public const string VO_087 = "Sound/vo/VO_087";
		public const string VO_088 = "Sound/vo/VO_088";
		public const string VO_089 = "Sound/vo/VO_089";
		public const string VO_090 = "Sound/vo/VO_090";
		public const string VO_091 = "Sound/vo/VO_091";
		public const string VO_092 = "Sound/vo/VO_092";
		public const string VO_093 = "Sound/vo/VO_093";
		public const string VO_094 = "Sound/vo/VO_094";
		public const string VO_095 = "Sound/vo/VO_095";
		public const string VO_096 = "Sound/vo/VO_096";
		public const string VO_097 = "Sound/vo/VO_097";
		public const string VO_098 = "Sound/vo/VO_098";
		public const string VO_099 = "Sound/vo/VO_099";
		public const string VO_100 = "Sound/vo/VO_100";
		public const string VO_101 = "Sound/vo/VO_101";
		public const string VO_102 = "Sound/vo/VO_102";
		public const string VO_103 = "Sound/vo/VO_103";
		public const string VO_104 = "Sound/vo/VO_104";
		public const string VO_105 = "Sound/vo/VO_105";
		public const string VO_106 = "Sound/vo/VO_106";
		public const string VO_107 = "Sound/vo/VO_107";
		public const string VO_108 = "Sound/vo/VO_108";
		public const string VO_109 = "Sound/vo/VO_109";
		/// <summary>
		/// A "_b" form appears here, at 138 and at 139 with no "_a" partner. The plain number, e.g.
		/// VO_109, remains a separate path beside it.
		/// </summary>
		public const string VO_109_b = "Sound/vo/VO_109_b";
		public const string VO_110 = "Sound/vo/VO_110";
		public const string VO_111 = "Sound/vo/VO_111";
		public const string VO_112 = "Sound/vo/VO_112";
		public const string VO_113 = "Sound/vo/VO_113";
		public const string VO_114 = "Sound/vo/VO_114";
		public const string VO_115 = "Sound/vo/VO_115";
		public const string VO_116 = "Sound/vo/VO_116";
		public const string VO_117 = "Sound/vo/VO_117";
		public const string VO_118 = "Sound/vo/VO_118";
		public const string VO_119 = "Sound/vo/VO_119";
		public const string VO_120 = "Sound/vo/VO_120";
		public const string VO_121 = "Sound/vo/VO_121";
		public const string VO_122 = "Sound/vo/VO_122";
		public const string VO_123 = "Sound/vo/VO_123";
		public const string VO_124 = "Sound/vo/VO_124";
		public const string VO_125 = "Sound/vo/VO_125";
		public const string VO_126 = "Sound/vo/VO_126";
		public const string VO_127 = "Sound/vo/VO_127";
		public const string VO_128 = "Sound/vo/VO_128";
		public const string VO_129 = "Sound/vo/VO_129";
		public const string VO_130 = "Sound/vo/VO_130";
		public const string VO_131 = "Sound/vo/VO_131";
		public const string VO_132 = "Sound/vo/VO_132";
		public const string VO_133 = "Sound/vo/VO_133";
		public const string VO_134 = "Sound/vo/VO_134";
		public const string VO_135 = "Sound/vo/VO_135";
		public const string VO_136 = "Sound/vo/VO_136";
		public const string VO_137 = "Sound/vo/VO_137";
		public const string VO_138 = "Sound/vo/VO_138";
		public const string VO_138_b = "Sound/vo/VO_138_b";
		public const string VO_139 = "Sound/vo/VO_139";
		public const string VO_139_b = "Sound/vo/VO_139_b";
		public const string VO_140 = "Sound/vo/VO_140";
		public const string VO_141 = "Sound/vo/VO_141";
		public const string VO_142 = "Sound/vo/VO_142";
		/// <summary>
		/// These alternates use an "_alt1"/"_alt2" suffix rather than a letter, so a lookup that
		/// tries only "_a", "_b" and so on will not reach them.
		/// </summary>
		public const string VO_142_alt1 = "Sound/vo/VO_142_alt1";
		public const string VO_142_alt2 = "Sound/vo/VO_142_alt2";
		public const string VO_143 = "Sound/vo/VO_143";
		public const string VO_144 = "Sound/vo/VO_144";
		public const string VO_145 = "Sound/vo/VO_145";
		public const string VO_146 = "Sound/vo/VO_146";
		public const string VO_147 = "Sound/vo/VO_147";
		public const string VO_148 = "Sound/vo/VO_148";
		public const string VO_149 = "Sound/vo/VO_149";
		public const string VO_150 = "Sound/vo/VO_150";
		public const string VO_151 = "Sound/vo/VO_151";
		public const string VO_152 = "Sound/vo/VO_152";
		public const string VO_153 = "Sound/vo/VO_153";
		public const string VO_154 = "Sound/vo/VO_154";
		public const string VO_155 = "Sound/vo/VO_155";
		/// <summary>
		/// VO_155 has a plain entry as well as _a and _b variants, all distinct paths; VO_199 below
		/// follows the same pattern.
		/// </summary>
		public const string VO_155_a = "Sound/vo/VO_155_a";
		public const string VO_155_b = "Sound/vo/VO_155_b";
		public const string VO_156 = "Sound/vo/VO_156";
		public const string VO_157 = "Sound/vo/VO_157";
		public const string VO_158 = "Sound/vo/VO_158";
		public const string VO_159 = "Sound/vo/VO_159";
		public const string VO_160 = "Sound/vo/VO_160";
		public const string VO_161 = "Sound/vo/VO_161";
		public const string VO_162 = "Sound/vo/VO_162";
		public const string VO_163 = "Sound/vo/VO_163";
		public const string VO_164 = "Sound/vo/VO_164";
		public const string VO_165 = "Sound/vo/VO_165";
		public const string VO_166 = "Sound/vo/VO_166";
		public const string VO_167 = "Sound/vo/VO_167";
		public const string VO_168 = "Sound/vo/VO_168";
		public const string VO_169 = "Sound/vo/VO_169";
		public const string VO_170 = "Sound/vo/VO_170";
		public const string VO_171 = "Sound/vo/VO_171";
		public const string VO_172 = "Sound/vo/VO_172";
		public const string VO_173 = "Sound/vo/VO_173";
		public const string VO_174 = "Sound/vo/VO_174";
		public const string VO_175 = "Sound/vo/VO_175";
		public const string VO_176 = "Sound/vo/VO_176";
		public const string VO_177 = "Sound/vo/VO_177";
		public const string VO_178 = "Sound/vo/VO_178";
		public const string VO_179 = "Sound/vo/VO_179";
		public const string VO_180 = "Sound/vo/VO_180";
		public const string VO_181 = "Sound/vo/VO_181";
		public const string VO_182 = "Sound/vo/VO_182";
		public const string VO_183 = "Sound/vo/VO_183";
		public const string VO_184 = "Sound/vo/VO_184";
		public const string VO_185 = "Sound/vo/VO_185";
		public const string VO_186 = "Sound/vo/VO_186";
		public const string VO_187 = "Sound/vo/VO_187";
		public const string VO_188 = "Sound/vo/VO_188";
		public const string VO_189 = "Sound/vo/VO_189";
		public const string VO_190 = "Sound/vo/VO_190";
		public const string VO_191 = "Sound/vo/VO_191";
		public const string VO_192 = "Sound/vo/VO_192";
		public const string VO_193 = "Sound/vo/VO_193";
		public const string VO_194 = "Sound/vo/VO_194";
		public const string VO_195 = "Sound/vo/VO_195";
		public const string VO_196 = "Sound/vo/VO_196";
		public const string VO_197 = "Sound/vo/VO_197";
		public const string VO_198 = "Sound/vo/VO_198";
		public const string VO_199 = "Sound/vo/VO_199";
		public const string VO_199_a = "Sound/vo/VO_199_a";
		public const string VO_199_b = "Sound/vo/VO_199_b";
		/// <summary>
		/// From VO_001 to VO_201 every three-digit number has a constant, either plain or lettered;
		/// past 201 the numbers turn sparse.
		/// </summary>
		public const string VO_200 = "Sound/vo/VO_200";
		public const string VO_201 = "Sound/vo/VO_201";
		/// <summary>
		/// After 201 only 203, 204 and 209 appear, followed by a jump into the 300s.
		/// </summary>
		public const string VO_203 = "Sound/vo/VO_203";
		public const string VO_204 = "Sound/vo/VO_204";
		public const string VO_209 = "Sound/vo/VO_209";
		/// <summary>
		/// The "_edit" suffix is the only form for number 306, so a path built as "Sound/vo/VO_306"
		/// equals no constant.
		/// </summary>
		public const string VO_306_edit = "Sound/vo/VO_306_edit";
		public const string VO_308 = "Sound/vo/VO_308";
		/// <summary>
		/// VO_309 exists only as the lettered forms _a to _d. HammerCharacter.VO_309_a's value,
		/// "VO_309_a", equals the last segment of this path.
		/// </summary>
		public const string VO_309_a = "Sound/vo/VO_309_a";
		public const string VO_309_b = "Sound/vo/VO_309_b";
		public const string VO_309_c = "Sound/vo/VO_309_c";
		public const string VO_309_d = "Sound/vo/VO_309_d";
		public const string VO_314 = "Sound/vo/VO_314";
		public const string VO_319 = "Sound/vo/VO_319";
		public const string VO_320 = "Sound/vo/VO_320";
		public const string VO_321 = "Sound/vo/VO_321";
		/// <summary>
		/// The last three entries, 327 to 329, are consecutive, but no constant exists for 322 to
		/// 326.
		/// </summary>
		public const string VO_327 = "Sound/vo/VO_327";
		public const string VO_328 = "Sound/vo/VO_328";
		public const string VO_329 = "Sound/vo/VO_329";
	}
}
