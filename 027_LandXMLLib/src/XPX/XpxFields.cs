/*
 * Keeps the XPX field keywords as string constants in one place, so code in this assembly refers
 * to them by identifier instead of retyping literals. Being const, each value is compiled into
 * every site that uses it, so changing a value means rebuilding those callers.
 */
namespace LandXmlLib.XPX
{
	internal static class XpxFields
	{
		public const string NODST = "NODST";
		public const string SDEPTH = "SDEPTH";
		public const string USESPIL = "USESPIL";
		public const string LEN = "LEN";
		public const string Z = "Z";
		public const string GRELEV = "GRELEV";
		public const string ROUGH = "ROUGH";
		public const string ZP1 = "ZP1";
		public const string ZP2 = "ZP2";
		public const string CNTLS = "CNTLS";
		/// <summary>
		/// The value is "CONST" without the underscore, while every other constant's value equals
		/// its identifier.
		/// </summary>
		public const string _CONST = "CONST";
		public const string EXPO = "EXPO";
		public const string FLGOUTF = "FLGOUTF";
		public const string NTIDE = "NTIDE";
		public const string DELTA = "DELTA";
		public const string WA = "WA";
		public const string NCHTID = "NCHTID";
		public const string GATE = "GATE";
		public const string A1A = "A1A";
		public const string NKLASS = "NKLASS";
		public const string DESGN = "DESGN";
		public const string DEEP = "DEEP";
		public const string WIDE = "WIDE";
		public const string TTHETA = "TTHETA";
		public const string TPHI = "TPHI";
		public const string XNLEN_L = "XNLEN_L";
		public const string XNLEN_R = "XNLEN_R";
		public const string NATS_SHAPE = "NATS_SHAPE";
		public const string DEP = "DEP";
		public const string CF = "CF";
		public const string QQ_TYPE = "QQ_TYPE";
		public const string QQ = "QQ";
		public const string SLOPE = "SLOPE";
		public const string BARREL = "BARREL";
		public const string ICHARNO = "ICHARNO";
		public const string NKCTL = "NKCTL";
        public const string LOSSTYPE = "LOSSTYPE";
        public const string PLC = "PLC";
        public const string GEOFF = "GEOFF";
        public const string KU = "KU";
        public const string KUCONST = "KUCONST";

        /// <summary>
        /// This constant is set apart from the group above but follows the same rule: its value
        /// equals its name.
        /// </summary>
        public const string OBJ_DESC = "OBJ_DESC";
    }
}
