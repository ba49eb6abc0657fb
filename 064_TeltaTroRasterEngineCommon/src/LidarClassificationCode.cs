/*
 * Names every possible eight-bit LiDAR point classification code, 0 through 255, each with an
 * explicit value and a DescriptionAttribute string. Codes 0 to 18 have their own names and
 * descriptions. Codes 19 to 63 share one reserved description and 64 to 255 share one user-defined
 * description, with the number kept in the member name so names stay unique. Because every byte
 * value has a member, casting any byte to the enum gives a named value. Any member also casts back
 * to a byte without loss, matching the byte element type of the class lists in
 * LiDAR_TreeCanopyCommonInternal.
 */
using System.ComponentModel;



namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// LiDAR Classification Code extension for the selection of point cloud filters.
    /// https://www.asprs.org/wp-content/uploads/2010/12/LAS_1-3_r11.pdf
    /// </summary>
    internal enum LidarClassificationCode
    {
        /// <summary>
        /// Value 0 is default(LidarClassificationCode), so a field never assigned, or memory
        /// cleared to zero, reads as this member.
        /// </summary>
        [Description("Lidar_Created_Never_Classified")]
        Created_Never_Classified = 0,

        [Description("Lidar_Unclassified")]
        Unclassified = 1,

        /// <summary>
        /// For codes 0 to 18 the Description is the member name with a Lidar_ prefix, so Ground
        /// becomes Lidar_Ground. A rename has to change both to keep that pattern.
        /// </summary>
        [Description("Lidar_Ground")]
        Ground = 2,

        /// <summary>
        /// Codes 3, 4 and 5 are consecutive, so the three vegetation members can be picked out by
        /// the single range 3 to 5. Giving any of them a different value would split that range.
        /// </summary>
        [Description("Lidar_Low_Vegetation")]
        Low_Vegetation = 3,

        [Description("Lidar_Medium_Vegetation")]
        Medium_Vegetation = 4,

        [Description("Lidar_High_Vegetation")]
        High_Vegetation = 5,

        [Description("Lidar_Building")]
        Building = 6,

        [Description("Lidar_Low_Point")]
        Low_Point = 7,

        [Description("Lidar_Model_Key")]
        Model_Key = 8,

        [Description("Lidar_Water")]
        Water = 9,

        [Description("Lidar_Rail")]
        Rail = 10,

        [Description("Lidar_Road_Surface")]
        Road_Surface = 11,

        [Description("Lidar_Overlap")]
        Overlap = 12,

        [Description("Lidar_Wire_Guard")]
        Wire_Guard = 13,

        [Description("Lidar_Wire_Conductor")]
        Wire_Conductor = 14,

        [Description("Lidar_Transmission_Tower")]
        Transmission_Tower = 15,

        [Description("Lidar_Wire_Structure_Connector")]
        Wire_Structure_Connector = 16,

        [Description("Lidar_Bridge_Deck")]
        Bridge_Deck = 17,

        /// <summary>
        /// Highest individually described code; every value above it falls into the shared reserved
        /// or user-defined groups.
        /// </summary>
        [Description("Lidar_High_Point")]
        High_Point = 18,

        /// <summary>
        /// From here to 63 all 45 members carry the same Description, so reading the attribute
        /// cannot tell them apart. A lookup from description back to value is ambiguous unless it
        /// uses the member name instead.
        /// </summary>
        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_19 = 19,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_20 = 20,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_21 = 21,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_22 = 22,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_23 = 23,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_24 = 24,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_25 = 25,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_26 = 26,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_27 = 27,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_28 = 28,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_29 = 29,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_30 = 30,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_31 = 31,

        /// <summary>
        /// 32 is binary 100000 and needs six bits, so from here up no code fits a five-bit
        /// classification field; only a field of eight bits can carry these values.
        /// </summary>
        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_32 = 32,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_33 = 33,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_34 = 34,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_35 = 35,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_36 = 36,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_37 = 37,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_38 = 38,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_39 = 39,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_40 = 40,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_41 = 41,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_42 = 42,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_43 = 43,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_44 = 44,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_45 = 45,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_46 = 46,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_47 = 47,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_48 = 48,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_49 = 49,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_50 = 50,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_51 = 51,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_52 = 52,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_53 = 53,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_54 = 54,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_55 = 55,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_56 = 56,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_57 = 57,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_58 = 58,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_59 = 59,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_60 = 60,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_61 = 61,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_62 = 62,

        [Description("Lidar_Reserved_ASPRS_Definition")]
        Reserved_ASPRS_Definition_63 = 63,

        /// <summary>
        /// The user-defined block runs from 64 to 255, which is 192 members sharing one
        /// Description; 64 is the first code with bit 6 set.
        /// </summary>
        [Description("Lidar_User_Defined")]
        User_Defined_64 = 64,

        [Description("Lidar_User_Defined")]
        User_Defined_65 = 65,

        [Description("Lidar_User_Defined")]
        User_Defined_66 = 66,

        [Description("Lidar_User_Defined")]
        User_Defined_67 = 67,

        [Description("Lidar_User_Defined")]
        User_Defined_68 = 68,

        [Description("Lidar_User_Defined")]
        User_Defined_69 = 69,

        [Description("Lidar_User_Defined")]
        User_Defined_70 = 70,

        [Description("Lidar_User_Defined")]
        User_Defined_71 = 71,

        [Description("Lidar_User_Defined")]
        User_Defined_72 = 72,

        [Description("Lidar_User_Defined")]
        User_Defined_73 = 73,

        [Description("Lidar_User_Defined")]
        User_Defined_74 = 74,

        [Description("Lidar_User_Defined")]
        User_Defined_75 = 75,

        [Description("Lidar_User_Defined")]
        User_Defined_76 = 76,

        [Description("Lidar_User_Defined")]
        User_Defined_77 = 77,

        [Description("Lidar_User_Defined")]
        User_Defined_78 = 78,

        [Description("Lidar_User_Defined")]
        User_Defined_79 = 79,

        [Description("Lidar_User_Defined")]
        User_Defined_80 = 80,

        [Description("Lidar_User_Defined")]
        User_Defined_81 = 81,

        [Description("Lidar_User_Defined")]
        User_Defined_82 = 82,

        [Description("Lidar_User_Defined")]
        User_Defined_83 = 83,

        [Description("Lidar_User_Defined")]
        User_Defined_84 = 84,

        [Description("Lidar_User_Defined")]
        User_Defined_85 = 85,

        [Description("Lidar_User_Defined")]
        User_Defined_86 = 86,

        [Description("Lidar_User_Defined")]
        User_Defined_87 = 87,

        [Description("Lidar_User_Defined")]
        User_Defined_88 = 88,

        [Description("Lidar_User_Defined")]
        User_Defined_89 = 89,

        [Description("Lidar_User_Defined")]
        User_Defined_90 = 90,

        [Description("Lidar_User_Defined")]
        User_Defined_91 = 91,

        [Description("Lidar_User_Defined")]
        User_Defined_92 = 92,

        [Description("Lidar_User_Defined")]
        User_Defined_93 = 93,

        [Description("Lidar_User_Defined")]
        User_Defined_94 = 94,

        [Description("Lidar_User_Defined")]
        User_Defined_95 = 95,

        [Description("Lidar_User_Defined")]
        User_Defined_96 = 96,

        [Description("Lidar_User_Defined")]
        User_Defined_97 = 97,

        [Description("Lidar_User_Defined")]
        User_Defined_98 = 98,

        [Description("Lidar_User_Defined")]
        User_Defined_99 = 99,

        [Description("Lidar_User_Defined")]
        User_Defined_100 = 100,

        [Description("Lidar_User_Defined")]
        User_Defined_101 = 101,

        [Description("Lidar_User_Defined")]
        User_Defined_102 = 102,

        [Description("Lidar_User_Defined")]
        User_Defined_103 = 103,

        [Description("Lidar_User_Defined")]
        User_Defined_104 = 104,

        [Description("Lidar_User_Defined")]
        User_Defined_105 = 105,

        [Description("Lidar_User_Defined")]
        User_Defined_106 = 106,

        [Description("Lidar_User_Defined")]
        User_Defined_107 = 107,

        [Description("Lidar_User_Defined")]
        User_Defined_108 = 108,

        [Description("Lidar_User_Defined")]
        User_Defined_109 = 109,

        [Description("Lidar_User_Defined")]
        User_Defined_110 = 110,

        [Description("Lidar_User_Defined")]
        User_Defined_111 = 111,

        [Description("Lidar_User_Defined")]
        User_Defined_112 = 112,

        [Description("Lidar_User_Defined")]
        User_Defined_113 = 113,

        [Description("Lidar_User_Defined")]
        User_Defined_114 = 114,

        [Description("Lidar_User_Defined")]
        User_Defined_115 = 115,

        [Description("Lidar_User_Defined")]
        User_Defined_116 = 116,

        [Description("Lidar_User_Defined")]
        User_Defined_117 = 117,

        [Description("Lidar_User_Defined")]
        User_Defined_118 = 118,

        [Description("Lidar_User_Defined")]
        User_Defined_119 = 119,

        [Description("Lidar_User_Defined")]
        User_Defined_120 = 120,

        [Description("Lidar_User_Defined")]
        User_Defined_121 = 121,

        [Description("Lidar_User_Defined")]
        User_Defined_122 = 122,

        [Description("Lidar_User_Defined")]
        User_Defined_123 = 123,

        [Description("Lidar_User_Defined")]
        User_Defined_124 = 124,

        [Description("Lidar_User_Defined")]
        User_Defined_125 = 125,

        [Description("Lidar_User_Defined")]
        User_Defined_126 = 126,

        [Description("Lidar_User_Defined")]
        User_Defined_127 = 127,

        /// <summary>
        /// From 128 the top bit is set, so reading the code as a signed byte gives a negative
        /// number. For example, 128 becomes -128 and 255 becomes -1.
        /// </summary>
        [Description("Lidar_User_Defined")]
        User_Defined_128 = 128,

        [Description("Lidar_User_Defined")]
        User_Defined_129 = 129,

        [Description("Lidar_User_Defined")]
        User_Defined_130 = 130,

        [Description("Lidar_User_Defined")]
        User_Defined_131 = 131,

        [Description("Lidar_User_Defined")]
        User_Defined_132 = 132,

        [Description("Lidar_User_Defined")]
        User_Defined_133 = 133,

        [Description("Lidar_User_Defined")]
        User_Defined_134 = 134,

        [Description("Lidar_User_Defined")]
        User_Defined_135 = 135,

        [Description("Lidar_User_Defined")]
        User_Defined_136 = 136,

        [Description("Lidar_User_Defined")]
        User_Defined_137 = 137,

        [Description("Lidar_User_Defined")]
        User_Defined_138 = 138,

        [Description("Lidar_User_Defined")]
        User_Defined_139 = 139,

        [Description("Lidar_User_Defined")]
        User_Defined_140 = 140,

        [Description("Lidar_User_Defined")]
        User_Defined_141 = 141,

        [Description("Lidar_User_Defined")]
        User_Defined_142 = 142,

        [Description("Lidar_User_Defined")]
        User_Defined_143 = 143,

        [Description("Lidar_User_Defined")]
        User_Defined_144 = 144,

        [Description("Lidar_User_Defined")]
        User_Defined_145 = 145,

        [Description("Lidar_User_Defined")]
        User_Defined_146 = 146,

        [Description("Lidar_User_Defined")]
        User_Defined_147 = 147,

        [Description("Lidar_User_Defined")]
        User_Defined_148 = 148,

        [Description("Lidar_User_Defined")]
        User_Defined_149 = 149,

        [Description("Lidar_User_Defined")]
        User_Defined_150 = 150,

        [Description("Lidar_User_Defined")]
        User_Defined_151 = 151,

        [Description("Lidar_User_Defined")]
        User_Defined_152 = 152,

        [Description("Lidar_User_Defined")]
        User_Defined_153 = 153,

        [Description("Lidar_User_Defined")]
        User_Defined_154 = 154,

        [Description("Lidar_User_Defined")]
        User_Defined_155 = 155,

        [Description("Lidar_User_Defined")]
        User_Defined_156 = 156,

        [Description("Lidar_User_Defined")]
        User_Defined_157 = 157,

        [Description("Lidar_User_Defined")]
        User_Defined_158 = 158,

        [Description("Lidar_User_Defined")]
        User_Defined_159 = 159,

        [Description("Lidar_User_Defined")]
        User_Defined_160 = 160,

        [Description("Lidar_User_Defined")]
        User_Defined_161 = 161,

        [Description("Lidar_User_Defined")]
        User_Defined_162 = 162,

        [Description("Lidar_User_Defined")]
        User_Defined_163 = 163,

        [Description("Lidar_User_Defined")]
        User_Defined_164 = 164,

        [Description("Lidar_User_Defined")]
        User_Defined_165 = 165,

        [Description("Lidar_User_Defined")]
        User_Defined_166 = 166,

        [Description("Lidar_User_Defined")]
        User_Defined_167 = 167,

        [Description("Lidar_User_Defined")]
        User_Defined_168 = 168,

        [Description("Lidar_User_Defined")]
        User_Defined_169 = 169,

        [Description("Lidar_User_Defined")]
        User_Defined_170 = 170,

        [Description("Lidar_User_Defined")]
        User_Defined_171 = 171,

        [Description("Lidar_User_Defined")]
        User_Defined_172 = 172,

        [Description("Lidar_User_Defined")]
        User_Defined_173 = 173,

        [Description("Lidar_User_Defined")]
        User_Defined_174 = 174,

        [Description("Lidar_User_Defined")]
        User_Defined_175 = 175,

        [Description("Lidar_User_Defined")]
        User_Defined_176 = 176,

        [Description("Lidar_User_Defined")]
        User_Defined_177 = 177,

        [Description("Lidar_User_Defined")]
        User_Defined_178 = 178,

        [Description("Lidar_User_Defined")]
        User_Defined_179 = 179,

        [Description("Lidar_User_Defined")]
        User_Defined_180 = 180,

        [Description("Lidar_User_Defined")]
        User_Defined_181 = 181,

        [Description("Lidar_User_Defined")]
        User_Defined_182 = 182,

        [Description("Lidar_User_Defined")]
        User_Defined_183 = 183,

        [Description("Lidar_User_Defined")]
        User_Defined_184 = 184,

        [Description("Lidar_User_Defined")]
        User_Defined_185 = 185,

        [Description("Lidar_User_Defined")]
        User_Defined_186 = 186,

        [Description("Lidar_User_Defined")]
        User_Defined_187 = 187,

        [Description("Lidar_User_Defined")]
        User_Defined_188 = 188,

        [Description("Lidar_User_Defined")]
        User_Defined_189 = 189,

        [Description("Lidar_User_Defined")]
        User_Defined_190 = 190,

        [Description("Lidar_User_Defined")]
        User_Defined_191 = 191,

        [Description("Lidar_User_Defined")]
        User_Defined_192 = 192,

        [Description("Lidar_User_Defined")]
        User_Defined_193 = 193,

        [Description("Lidar_User_Defined")]
        User_Defined_194 = 194,

        [Description("Lidar_User_Defined")]
        User_Defined_195 = 195,

        [Description("Lidar_User_Defined")]
        User_Defined_196 = 196,

        [Description("Lidar_User_Defined")]
        User_Defined_197 = 197,

        [Description("Lidar_User_Defined")]
        User_Defined_198 = 198,

        [Description("Lidar_User_Defined")]
        User_Defined_199 = 199,

        [Description("Lidar_User_Defined")]
        User_Defined_200 = 200,

        [Description("Lidar_User_Defined")]
        User_Defined_201 = 201,

        [Description("Lidar_User_Defined")]
        User_Defined_202 = 202,

        [Description("Lidar_User_Defined")]
        User_Defined_203 = 203,

        [Description("Lidar_User_Defined")]
        User_Defined_204 = 204,

        [Description("Lidar_User_Defined")]
        User_Defined_205 = 205,

        [Description("Lidar_User_Defined")]
        User_Defined_206 = 206,

        [Description("Lidar_User_Defined")]
        User_Defined_207 = 207,

        [Description("Lidar_User_Defined")]
        User_Defined_208 = 208,

        [Description("Lidar_User_Defined")]
        User_Defined_209 = 209,

        [Description("Lidar_User_Defined")]
        User_Defined_210 = 210,

        [Description("Lidar_User_Defined")]
        User_Defined_211 = 211,

        [Description("Lidar_User_Defined")]
        User_Defined_212 = 212,

        [Description("Lidar_User_Defined")]
        User_Defined_213 = 213,

        [Description("Lidar_User_Defined")]
        User_Defined_214 = 214,

        [Description("Lidar_User_Defined")]
        User_Defined_215 = 215,

        [Description("Lidar_User_Defined")]
        User_Defined_216 = 216,

        [Description("Lidar_User_Defined")]
        User_Defined_217 = 217,

        [Description("Lidar_User_Defined")]
        User_Defined_218 = 218,

        [Description("Lidar_User_Defined")]
        User_Defined_219 = 219,

        [Description("Lidar_User_Defined")]
        User_Defined_220 = 220,

        [Description("Lidar_User_Defined")]
        User_Defined_221 = 221,

        [Description("Lidar_User_Defined")]
        User_Defined_222 = 222,

        [Description("Lidar_User_Defined")]
        User_Defined_223 = 223,

        [Description("Lidar_User_Defined")]
        User_Defined_224 = 224,

        [Description("Lidar_User_Defined")]
        User_Defined_225 = 225,
        
        [Description("Lidar_User_Defined")]
        User_Defined_226 = 226,

        [Description("Lidar_User_Defined")]
        User_Defined_227 = 227,

        [Description("Lidar_User_Defined")]
        User_Defined_228 = 228,

        [Description("Lidar_User_Defined")]
        User_Defined_229 = 229,

        [Description("Lidar_User_Defined")]
        User_Defined_230 = 230,

        [Description("Lidar_User_Defined")]
        User_Defined_231 = 231,

        [Description("Lidar_User_Defined")]
        User_Defined_232 = 232,

        [Description("Lidar_User_Defined")]
        User_Defined_233 = 233,

        [Description("Lidar_User_Defined")]
        User_Defined_234 = 234,

        [Description("Lidar_User_Defined")]
        User_Defined_235 = 235,

        [Description("Lidar_User_Defined")]
        User_Defined_236 = 236,

        [Description("Lidar_User_Defined")]
        User_Defined_237 = 237,

        [Description("Lidar_User_Defined")]
        User_Defined_238 = 238,

        [Description("Lidar_User_Defined")]
        User_Defined_239 = 239,

        [Description("Lidar_User_Defined")]
        User_Defined_240 = 240,

        [Description("Lidar_User_Defined")]
        User_Defined_241 = 241,

        [Description("Lidar_User_Defined")]
        User_Defined_242 = 242,

        [Description("Lidar_User_Defined")]
        User_Defined_243 = 243,

        [Description("Lidar_User_Defined")]
        User_Defined_244 = 244,

        [Description("Lidar_User_Defined")]
        User_Defined_245 = 245,

        [Description("Lidar_User_Defined")]
        User_Defined_246 = 246,

        [Description("Lidar_User_Defined")]
        User_Defined_247 = 247,

        [Description("Lidar_User_Defined")]
        User_Defined_248 = 248,

        [Description("Lidar_User_Defined")]
        User_Defined_249 = 249,

        [Description("Lidar_User_Defined")]
        User_Defined_250 = 250,

        [Description("Lidar_User_Defined")]
        User_Defined_251 = 251,

        [Description("Lidar_User_Defined")]
        User_Defined_252 = 252,

        [Description("Lidar_User_Defined")]
        User_Defined_253 = 253,

        [Description("Lidar_User_Defined")]
        User_Defined_254 = 254,

        /// <summary>
        /// Largest member and largest byte value; Enum.GetValues returns 256 entries. The
        /// underlying type is int, so a cast such as (LidarClassificationCode)256 still compiles
        /// and gives a value with no member. Enum.IsDefined returns false for it and ToString
        /// prints 256.
        /// </summary>
        [Description("Lidar_User_Defined")]
        User_Defined_255 = 255,
    }
}
