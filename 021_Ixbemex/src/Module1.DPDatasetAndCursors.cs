/*
 * Helpers for a dataset layer that reach into native-layout objects by reading and writing 32-bit
 * words at fixed byte offsets. Dataset, accessor and cursor helpers read pointers stored at those
 * offsets and pass them on to table-metadata helpers; some offsets are negative because the
 * incoming pointer addresses a sub-object inside a larger block. Vector-like containers are three
 * 32-bit words (first, last, end of storage), and their iterators are a single word that moves 4
 * bytes per element. List iterators hold a node pointer whose value starts 16 bytes into the node.
 * The begin-access checks in hix and hiy guard the access-type word at offset 36, and numeric
 * dataset keys are parsed in base 10 by kxq into the word at offset 8.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal unsafe static void hco(std.od* first, std.od* last, std.kg allocator)
	{
	}

	internal unsafe static std.dl* hcr(std.dl* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the address of e as a 32-bit word in the first slot of b and returns b. hcv, hcz and
	/// hde do the same, and hdi reads the stored address back out.
	/// </summary>
	internal unsafe static std.yu* hcs(std.yu* b, std.dl* e)
	{
		*(int*)b = (int)e;
		return b;
	}

	/// <summary>
	/// Builds a node through hcx from the piecewise arguments, then hands fei that node and the
	/// address 16 bytes into it, where the node's value part begins. It returns the caller's result
	/// slot e, which fei fills.
	/// </summary>
	internal unsafe static std.nh* hct(std.nj* b, std.nh* e, std.mz _Where, std.piecewise_construct_t* f, std.yu* i, std.cd* p)
	{
		std.nt* nt = hcx((std.nv*)b, f, i, p);
		fei(b, e, _Where, (std.ni*)((nint)nt + 16), nt);
		return e;
	}

	/// <summary>
	/// The copy tag and allocator are not used; only the source value pointer is passed on to hcy.
	/// </summary>
	internal unsafe static std.nt* hcu(std.nj* b, std.ni* _Val, std.nj._Copy_tag copyTag, std.kg allocator)
	{
		return hcy((std.nv*)b, _Val);
	}

	internal unsafe static std.yu* hcv(std.yu* b, std.dl* _This_arg)
	{
		*(int*)b = (int)_This_arg;
		return b;
	}

	internal unsafe static std.yu* hcw(std.yu* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.yu* hcz(std.yu* b, std._Exact_args_t exactArgs, std.dl* _This_arg)
	{
		*(int*)b = (int)_This_arg;
		return b;
	}

	internal unsafe static std.yv* hde(std.yv* b, std.dl* _Arg)
	{
		*(int*)b = (int)_Arg;
		return b;
	}

	internal unsafe static std.yu* hdh(std.yu* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.dl* hdi(std.yu* _Tuple)
	{
		return (std.dl*)(*(int*)_Tuple);
	}

	internal unsafe static std.dl* hdj(std.dl* _Arg)
	{
		return _Arg;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hdp(DPAccessor* b, uint ord, Ixbemex.MIColumnInfo** columnInfo)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hdq(DPAccessor* b, uint ord, Ixbemex.AllType* pAllType)
	{
		return false;
	}

	/// <summary>
	/// Writes the key pointer held 16 bytes before b into *ppKey and reports success. The negative
	/// offset means b has to point inside an enclosing object that has that field at b-16.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hdt(DPAccessor* b, Ixbemex.MIDataKey** ppKey)
	{
		*(int*)ppKey = *(int*)((nint)b - 16);
		return true;
	}

	internal unsafe static Ixbemex.MITable* hdv(DPAccessor* b)
	{
		return (Ixbemex.MITable*)null;
	}

	/// <summary>
	/// Reads the expression packet pointer from 24 bytes before b. hdx, below, reads the list at 28
	/// bytes before b, so both need the same enclosing layout as hdt.
	/// </summary>
	internal unsafe static Ixbemex.ExprPacket* hdw(DPAccessor* b)
	{
		return (Ixbemex.ExprPacket*)(*(int*)((nint)b - 24));
	}

	internal unsafe static std.ki* hdx(DPAccessor* b)
	{
		return (std.ki*)(*(int*)((nint)b - 28));
	}

	internal unsafe static Ixbemex.MIOrderBy* hdy(DPAccessor* b)
	{
		return (Ixbemex.MIOrderBy*)null;
	}

	internal unsafe static uint* hdz(DPAccessor* b)
	{
		return null;
	}

	/// <summary>
	/// Inequality of two iterators compares only their stored element addresses. heq is the
	/// matching equality test.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool heg(std.yw* b, std.yw* _Right)
	{
		return *(int*)b != *(int*)_Right;
	}

	/// <summary>
	/// Pre-increment moves the stored address forward by 4 bytes, which is one 32-bit pointer
	/// element. For example, 0x1000 becomes 0x1004.
	/// </summary>
	internal unsafe static std.yw* heh(std.yw* b)
	{
		*(int*)b = *(int*)b + 4;
		return b;
	}

	/// <summary>
	/// Dereference returns the stored address itself as a pointer to the element slot, so the
	/// caller reads the slot to get the value.
	/// </summary>
	internal unsafe static Ixbemex.AllType** hei(std.yw* b)
	{
		return (Ixbemex.AllType**)(*(int*)b);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hej(std.yx* b, std.yx* _Right)
	{
		return *(int*)b != *(int*)_Right;
	}

	internal unsafe static std.yx* hek(std.yx* b)
	{
		*(int*)b = *(int*)b + 4;
		return b;
	}

	internal unsafe static Ixbemex.ExprPacket** hel(std.yx* b)
	{
		return (Ixbemex.ExprPacket**)(*(int*)b);
	}

	/// <summary>
	/// Copies the container's second word (offset 4) into the iterator e. hen copies the first word
	/// instead, so the two give the two ends of the stored range.
	/// </summary>
	internal unsafe static std.yw* hem(std.kq* b, std.yw* e)
	{
		*(int*)e = *(int*)((nint)b + 4);
		return e;
	}

	internal unsafe static std.yw* hen(std.kq* b, std.yw* e)
	{
		*(int*)e = *(int*)b;
		return e;
	}

	/// <summary>
	/// Same pattern as hem and hen, but for the expression-packet container: the word at offset 4
	/// here, and the word at offset 0 in hep.
	/// </summary>
	internal unsafe static std.yx* heo(std.ki* b, std.yx* e)
	{
		*(int*)e = *(int*)((nint)b + 4);
		return e;
	}

	internal unsafe static std.yx* hep(std.ki* b, std.yx* e)
	{
		*(int*)e = *(int*)b;
		return e;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool heq(std.yw* b, std.yw* _Right)
	{
		return *(int*)b == *(int*)_Right;
	}

	/// <summary>
	/// Points the iterator at _Parg. The container argument is not recorded, so the iterator holds
	/// only the element address.
	/// </summary>
	internal unsafe static std.yw* her(std.yw* b, Ixbemex.AllType** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)b = (int)_Parg;
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hes(std.yx* b, std.yx* _Right)
	{
		return *(int*)b == *(int*)_Right;
	}

	internal unsafe static std.yx* het(std.yx* b, Ixbemex.ExprPacket** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)b = (int)_Parg;
		return b;
	}

	internal unsafe static void heu(std.yw* b, std.yw* other)
	{
	}

	internal unsafe static void hev(std.yx* b, std.yx* other)
	{
	}

	internal unsafe static std.lh* hew(std.lh* _Val)
	{
		return _Val;
	}

	internal unsafe static std.ll* hex(std.ll* _Val)
	{
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hfy(MIDatasetImpl* b)
	{
		return false;
	}

	internal unsafe static Ixbemex.MVL hfz(MIDatasetImpl* b, uint index)
	{
		return default(Ixbemex.MVL);
	}

	internal unsafe static Ixbemex.MVL hga(MIDatasetImpl* b, uint index)
	{
		return default(Ixbemex.MVL);
	}

	internal unsafe static Ixbemex.MVL hgb(MIDatasetImpl* b, uint index)
	{
		return default(Ixbemex.MVL);
	}

	internal unsafe static Ixbemex.MVL hgc(MIDatasetImpl* b, uint index)
	{
		return default(Ixbemex.MVL);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hgh(MIDatasetImpl* b, Ixbemex.ETablePackType ePackType)
	{
		return false;
	}

	internal unsafe static void hgi(MIDatasetImpl* b, std.mp* pColumns)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hgj(MIDatasetImpl* b, Ixbemex.MITable** ppTable, char* pchAlias, std.ki* pColList)
	{
		return false;
	}

	internal unsafe static Ixbemex.EMIObjectType hgk(MIDatasetImpl* b)
	{
		return (Ixbemex.EMIObjectType)6;
	}

	internal unsafe static DSColumn* hgl(MIDatasetImpl* b)
	{
		return (DSColumn*)null;
	}

	internal unsafe static void hgm(MIDatasetImpl* b, DSColumn* column)
	{
	}

	internal unsafe static Ixbemex.MILanguageElementSupport* hgo(MIDatasetImpl* b)
	{
		return (Ixbemex.MILanguageElementSupport*)null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hgp(MIDatasetImpl* b, Ixbemex.MISequentialCursor** ppCursor, std.kq* pAllTypes, std.wl* pColList, Ixbemex.ExprPacket* pRowExpr, Ixbemex.MIOrderBy* pOrderColOrds, uint* pGroupByColOrds)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hgq(MIDatasetImpl* b, Ixbemex.ExprPacket* pExpr)
	{
		return false;
	}

	/// <summary>
	/// Index manager pointer stored at offset 12 of the dataset object. hgv reads the engine
	/// pointer at offset 8 of the same object.
	/// </summary>
	internal unsafe static DAIndexManager* hgu(MIDatasetImpl* b)
	{
		return (DAIndexManager*)(*(int*)((nint)b + 12));
	}

	internal unsafe static Ixbemex.MIDataAccessEngine* hgv(MIDatasetImpl* b)
	{
		return (Ixbemex.MIDataAccessEngine*)(*(int*)((nint)b + 8));
	}

	internal unsafe static void lap(std.kq* b, Ixbemex.AllType** _Val)
	{
		hgz(b, _Val);
	}

	internal unsafe static Ixbemex.AllType** hha(Ixbemex.AllType** _Arg)
	{
		return _Arg;
	}

	internal unsafe static Ixbemex.AllType** hhb(Ixbemex.AllType** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Places the value into the slot by copying the pointer word from b into _Ptr. The allocator
	/// argument is not consulted.
	/// </summary>
	internal unsafe static void hhd(std.kv* allocator, Ixbemex.AllType** _Ptr, Ixbemex.AllType** b)
	{
		*(int*)_Ptr = *(int*)b;
	}

	/// <summary>
	/// Calls fkn on the metadata before reading the Metadata pointer at offset 16. hib repeats this
	/// sequence for a dataset, going through its metadata pointer.
	/// </summary>
	internal unsafe static Ixbemex.Metadata* hhi(Ixbemex.MITableMetadata* b)
	{
		fkn(b);
		return (Ixbemex.Metadata*)(*(int*)((nint)b + 16));
	}

	/// <summary>
	/// Returns the address of the string object embedded at offset 24 of the table metadata; hhl
	/// returns the one at offset 48. Neither dereferences anything.
	/// </summary>
	internal unsafe static std.dl* hhk(Ixbemex.MITableMetadata* b)
	{
		return (std.dl*)((nint)b + 24);
	}

	internal unsafe static std.dl* hhl(Ixbemex.MITableMetadata* b)
	{
		return (std.dl*)((nint)b + 48);
	}

	/// <summary>
	/// Runs fhr on the object, then frees its 72-byte block only when bit 0 of flags is set. With
	/// flags 0 the object is torn down but its storage stays; with flags 1 it is also deleted.
	/// Either way b is returned.
	/// </summary>
	internal unsafe static void* hhv(Ixbemex.MISpecification* b, uint flags)
	{
		fhr(b);
		if ((flags & 1u) != 0u)
		{
			delete(b, 72u);
		}
		return b;
	}

	internal unsafe static DAIndexKey* hhw(DPDataset* b, Ixbemex.ALLTYPE_TYPE Type, uint nWidth)
	{
		return (DAIndexKey*)null;
	}

	internal unsafe static DAIndexKey* hhw(DPDataset* b, std.up* vctType, std.uq* vctWidth, std.ur* vctInverted)
	{
		return (DAIndexKey*)null;
	}

	internal unsafe static DAIInfo* hhx(DPDataset* b, DAIndex* pIndex, Ixbemex.ALLTYPE_TYPE Type, uint Width, [MarshalAs(UnmanagedType.U1)] bool bUnique)
	{
		return (DAIInfo*)null;
	}

	internal unsafe static DAIInfo* hhx(DPDataset* b, DAIndex* pIndex, std.up* vctType, std.uq* vctWidth, std.ur* vctInverted, [MarshalAs(UnmanagedType.U1)] bool bUnique)
	{
		return (DAIInfo*)null;
	}

	internal unsafe static DAIInfo* hhy(DPDataset* b, DAIndex* pIndex, char* kpchName, Ixbemex.ALLTYPE_TYPE Type, uint Width, [MarshalAs(UnmanagedType.U1)] bool bUnique)
	{
		return (DAIInfo*)null;
	}

	/// <summary>
	/// Finds the string object through the pointer at offset 20 of the dataset. When the capacity
	/// word at offset 20 of that string is 8 or more, the characters are on the heap and the first
	/// word points to them; otherwise they sit inline at the string's start. A capacity of 7
	/// returns the string's own address, while 15 returns the heap pointer.
	/// </summary>
	internal unsafe static char* hhz(DPDataset* b)
	{
		std.dl* dl = (std.dl*)(*(int*)((nint)b + 20));
		char* result = (char*)dl;
		int onHeap = ((8u <= (uint)(*(int*)((nint)dl + 20))) ? 1 : 0);
		if ((byte)onHeap != 0)
		{
			result = (char*)(*(int*)dl);
		}
		return result;
	}

	/// <summary>
	/// Same inline-or-heap choice as hhz, but for the second string, which is 24 bytes into the
	/// object pointed to from offset 20.
	/// </summary>
	internal unsafe static char* hia(DPDataset* b)
	{
		std.dl* name = (std.dl*)(*(int*)((nint)b + 20) + 24);
		char* result = (char*)name;
		int onHeap = ((8u <= (uint)(*(int*)((nint)name + 20))) ? 1 : 0);
		if ((byte)onHeap != 0)
		{
			result = (char*)(*(int*)name);
		}
		return result;
	}

	/// <summary>
	/// The table metadata pointer lives at offset 16 of the dataset. This method and the forwarding
	/// getters below all start from that word.
	/// </summary>
	internal unsafe static Ixbemex.Metadata* hib(DPDataset* b)
	{
		Ixbemex.MITableMetadata* metadata = (Ixbemex.MITableMetadata*)(*(int*)((nint)b + 16));
		fkn(metadata);
		return (Ixbemex.Metadata*)(*(int*)((nint)metadata + 16));
	}

	/// <summary>
	/// hid, hie and hif each pass the metadata pointer at offset 16 to their own table-metadata
	/// accessor and return its text.
	/// </summary>
	internal unsafe static char* hid(DPDataset* b)
	{
		return hho((Ixbemex.MITableMetadata*)(*(int*)((nint)b + 16)));
	}

	internal unsafe static char* hie(DPDataset* b)
	{
		return hhm((Ixbemex.MITableMetadata*)(*(int*)((nint)b + 16)));
	}

	internal unsafe static char* hif(DPDataset* b)
	{
		return hhr((Ixbemex.MITableMetadata*)(*(int*)((nint)b + 16)));
	}

	/// <summary>
	/// Reads the string 72 bytes into the metadata object and uses the same capacity-8 test as hhz
	/// to choose between the inline buffer and the heap pointer.
	/// </summary>
	internal unsafe static char* hig(DPDataset* b)
	{
		std.dl* name = (std.dl*)(*(int*)((nint)b + 16) + 72);
		char* result = (char*)name;
		int onHeap = ((8u <= (uint)(*(int*)((nint)name + 20))) ? 1 : 0);
		if ((byte)onHeap != 0)
		{
			result = (char*)(*(int*)name);
		}
		return result;
	}

	/// <summary>
	/// The charset, count, database type and session metadata getters that follow also forward the
	/// offset-16 metadata pointer to the matching helper.
	/// </summary>
	internal unsafe static Ixbemex.MICHARSET hih(DPDataset* b)
	{
		return hhp((Ixbemex.MITableMetadata*)(*(int*)((nint)b + 16)));
	}

	internal unsafe static uint hii(DPDataset* b)
	{
		return hhq((Ixbemex.MITableMetadata*)(*(int*)((nint)b + 16)));
	}

	internal unsafe static DATABASE_TYPE hij(DPDataset* b)
	{
		return fkw((Ixbemex.MITableMetadata*)(*(int*)((nint)b + 16)));
	}

	internal unsafe static Ixbemex.MITableSessionMetadata* hik(DPDataset* b)
	{
		return enz((Ixbemex.MITableMetadata*)(*(int*)((nint)b + 16)));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool him(DPDataset* b, uint ord, Ixbemex.MIColumnInfo** columnInfo)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool him(DPDataset* b, char* pchColName, Ixbemex.MIColumnInfo* pColumnInfo)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hin(DPDataset* b, uint ord, Ixbemex.ExprPacket** ppExprPacket)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hin(DPDataset* b, char* pchColName, Ixbemex.ExprPacket** ppExprPacket)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hio(DPDataset* b)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hip(DPDataset* b)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hiq(DPDataset* b)
	{
		return true;
	}

	/// <summary>
	/// Returns the requested auto-commit setting unchanged as its result.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hir(DPDataset* b, [MarshalAs(UnmanagedType.U1)] bool bAutoCommitOn)
	{
		return bAutoCommitOn;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool his(DPDataset* b)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hit(DPDataset* b)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hhx(DPDataset* b, uint ord, [MarshalAs(UnmanagedType.U1)] bool bUnique)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hiu(DPDataset* b, uint ord)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hiv(DPDataset* b, DAIInfo** pDAIInfo, uint ord, [MarshalAs(UnmanagedType.U1)] bool bUnique)
	{
		return false;
	}

	/// <summary>
	/// The access type is kept as a 32-bit value at offset 36 of the dataset; zero means no access
	/// has begun.
	/// </summary>
	internal unsafe static Ixbemex.BeginAccessType hiw(DPDataset* b)
	{
		return *(Ixbemex.BeginAccessType*)((nint)b + 36);
	}

	/// <summary>
	/// Validates a begin-access request. If an access type is already recorded at offset 36, it
	/// reports code 88 at level 4 through kvi and fails. If the requested type is zero, it reports
	/// code 90 and fails. This check does not record the type.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hix(DPDataset* b, Ixbemex.BeginAccessType type)
	{
		if (*(int*)((nint)b + 36) != 0)
		{
			kvi((Ixbemex.eErrorLevel)4, 16, 88, 0, 0);
			return false;
		}
		if ((int)type == 0)
		{
			kvi((Ixbemex.eErrorLevel)4, 16, 90, 0, 0);
			return false;
		}
		return true;
	}

	/// <summary>
	/// End-access check: it fails with code 89 through kvi when the access-type word at offset 36
	/// is zero, meaning no access has begun.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hiy(DPDataset* b)
	{
		if (*(int*)((nint)b + 36) == 0)
		{
			kvi((Ixbemex.eErrorLevel)4, 16, 89, 0, 0);
			return false;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hiz(DPDataset* b, Ixbemex.DBLayer** ppDBLayer, Ixbemex.ExprPacket* pIndexExpr)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hji(DPDefaultIndexCursor* b, DAIndexFilter* filter)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hjk(DPDefaultIndexCursor* b)
	{
		return true;
	}

	/// <summary>
	/// Sets the flag byte at offset 36 and the position word at offset 12 to 0. hjt below sets the
	/// same flag with a position of 1, and hju and hjv test the position word for 1 and 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hjs(DPDefaultIndexCursor* b)
	{
		*(sbyte*)((nint)b + 36) = 1;
		*(int*)((nint)b + 12) = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hjt(DPDefaultIndexCursor* b)
	{
		*(sbyte*)((nint)b + 36) = 1;
		*(int*)((nint)b + 12) = 1;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hju(DPDefaultIndexCursor* b)
	{
		return (*(int*)((nint)b + 12) == 1) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hjv(DPDefaultIndexCursor* b)
	{
		return (*(int*)((nint)b + 12) == 0) ? true : false;
	}

	/// <summary>
	/// Sets only the flag byte at offset 36 and leaves the position word at offset 12 as it is.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hjw(DPDefaultIndexCursor* b)
	{
		*(sbyte*)((nint)b + 36) = 1;
		return true;
	}

	/// <summary>
	/// Returns the data key pointer stored at offset 16 of the cursor.
	/// </summary>
	internal unsafe static Ixbemex.MIDataKey* hjx(DPDefaultIndexCursor* b)
	{
		return (Ixbemex.MIDataKey*)(*(int*)((nint)b + 16));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hjy(DPDefaultIndexCursor* b)
	{
		return false;
	}

	internal unsafe static std.ki* hjz(DPDefaultIndexCursor* b)
	{
		return (std.ki*)null;
	}

	internal unsafe static Ixbemex.AllType* hka(DPDefaultIndexCursor* b, uint ordinal)
	{
		return (Ixbemex.AllType*)null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hkb(DPDefaultIndexCursor* b, uint ordinal, Ixbemex.AllType* pAllType)
	{
		return false;
	}

	internal unsafe static void hke(std.ki* b)
	{
		hkh(b);
	}

	/// <summary>
	/// Empties a three-word container by zeroing first, last and end of storage. hkg, hkp and hkr
	/// do the same for their own container types.
	/// </summary>
	internal unsafe static std.ki* hkf(std.ki* b)
	{
		*(int*)b = 0;
		*(int*)((nint)b + 4) = 0;
		*(int*)((nint)b + 8) = 0;
		return b;
	}

	internal unsafe static std.ky* hkg(std.ky* b)
	{
		*(int*)b = 0;
		*(int*)((nint)b + 4) = 0;
		*(int*)((nint)b + 8) = 0;
		return b;
	}

	/// <summary>
	/// Frees the buffer only when the first pointer is non-zero. The element count passed to egs is
	/// (end of storage - first) &gt;&gt; 2, masked to 30 bits. For example, first 0x1000 and end
	/// 0x1010 give 4 elements of 4 bytes each. All three words are then zeroed so the container
	/// reads as empty and a second call frees nothing.
	/// </summary>
	internal unsafe static void hkh(std.ki* b)
	{
		uint first = (uint)(*(int*)b);
		if (first != 0)
		{
			egs(first, ((uint)(*(int*)((nint)b + 8) - first) >> 2) & 0x3FFFFFFF, 4u);
			*(int*)b = 0;
			*(int*)((nint)b + 4) = 0;
			*(int*)((nint)b + 8) = 0;
		}
	}

	/// <summary>
	/// Returns the address of the container's third word (end of storage). lbb returns the second
	/// word's address and lbc the first word's, so callers can update each pointer in place.
	/// </summary>
	internal unsafe static Ixbemex.ExprPacket*** hki(std.ky* b)
	{
		return (Ixbemex.ExprPacket***)((nint)b + 8);
	}

	internal unsafe static Ixbemex.ExprPacket*** lbb(std.ky* b)
	{
		return (Ixbemex.ExprPacket***)((nint)b + 4);
	}

	internal unsafe static Ixbemex.ExprPacket*** lbc(std.ky* b)
	{
		return (Ixbemex.ExprPacket***)b;
	}

	internal unsafe static std.zv* hkj(std.ky* b)
	{
		return (std.zv*)b;
	}

	internal unsafe static void hkk(std.ky* b)
	{
	}

	internal unsafe static void hkl(std.ki* b, Ixbemex.ExprPacket** _First, Ixbemex.ExprPacket** _Last)
	{
	}

	/// <summary>
	/// Capacity in elements: the distance from the first word to the end-of-storage word, divided
	/// by 4. For example, 0x1000 and 0x1020 give 8.
	/// </summary>
	internal unsafe static uint hkm(std.ki* b)
	{
		return (uint)(*(int*)((nint)b + 8) - *(int*)b) >> 2;
	}

	/// <summary>
	/// Frees _Count pointer-sized elements at _Ptr through egs, using an element size of 4 bytes.
	/// </summary>
	internal unsafe static void hkn(std.zv* b, Ixbemex.ExprPacket** _Ptr, uint _Count)
	{
		egs(_Ptr, _Count, 4u);
	}

	internal unsafe static std.zv* hko(std.lo* b)
	{
		return (std.zv*)b;
	}

	internal unsafe static Ixbemex.ExprPacket*** lem(std.ky* b)
	{
		return (Ixbemex.ExprPacket***)((nint)b + 8);
	}

	internal unsafe static std.ll* lbo(std.ky* b)
	{
		return (std.ll*)b;
	}

	internal unsafe static std.ll* lbs(std.lo* b)
	{
		return (std.ll*)b;
	}

	internal unsafe static std.lo* hkp(std.lo* b, std._Zero_then_variadic_args_t zeroArgs)
	{
		*(int*)b = 0;
		*(int*)((nint)b + 4) = 0;
		*(int*)((nint)b + 8) = 0;
		return b;
	}

	internal unsafe static void hkq(Ixbemex.ExprPacket** _First, Ixbemex.ExprPacket** _Last, std.zv* _Al)
	{
	}

	internal unsafe static std.ll* hkr(std.ll* b)
	{
		*(int*)b = 0;
		*(int*)((nint)b + 4) = 0;
		*(int*)((nint)b + 8) = 0;
		return b;
	}

	internal unsafe static std.zv* hks(std.zv* b)
	{
		return b;
	}

	internal unsafe static void hkt(Ixbemex.ExprPacket** first, Ixbemex.ExprPacket** last, std.zv* allocator, std.bi category)
	{
	}

	/// <summary>
	/// A null string fails without changing the key. Otherwise the key word at offset 8 is cleared
	/// and kxq parses the text in base 10 into it, and the result is kxq's success flag.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hli(DSDatasetNumericKey* b, char* pSerializedKey)
	{
		if (pSerializedKey == null)
		{
			return false;
		}
		DSDatasetNumericKey* keyValue = (DSDatasetNumericKey*)((nint)b + 8);
		*(int*)keyValue = 0;
		return kxq(pSerializedKey, (uint*)keyValue, 0, 10) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hll(DSDatasetNumericKey* b)
	{
		return false;
	}

	/// <summary>
	/// Returns the numeric key parsed into offset 8 by hli or hlp.
	/// </summary>
	internal unsafe static uint hlo(DSDatasetNumericKey* b)
	{
		return (uint)(*(int*)((nint)b + 8));
	}

	/// <summary>
	/// Unlike hli, a null string here succeeds and leaves the key at 0. The key word is cleared
	/// before the null check, so an earlier value never survives.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hlp(DSDatasetNumericKey* b, char* pchValue)
	{
		DSDatasetNumericKey* keyValue = (DSDatasetNumericKey*)((nint)b + 8);
		*(int*)keyValue = 0;
		bool result;
		if (pchValue != null)
		{
			result = kxq(pchValue, (uint*)keyValue, 0, 10) ? true : false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hme(DADatasetIndexManager* b, Ixbemex.MIDataKey* destinationKey, DAIndexResource* indexResource, DAIndexKey* indexKey)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hme(DADatasetIndexManager* b, Ixbemex.MIDataKey* destinationKey, Ixbemex.DBLSearch* dbLayerSearch, uint ID)
	{
		return false;
	}

	/// <summary>
	/// Passes the expression to IsExprSimpleMIKey and returns its answer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hmh(DADatasetIndexManager* b, Ixbemex.ExprPacket* expr)
	{
		return IsExprSimpleMIKey(expr);
	}

	/// <summary>
	/// List iterators compare by their node pointer alone; hmr is the equality counterpart.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hml(std.aae* b, std.aae* _Right)
	{
		return *(int*)b != *(int*)_Right;
	}

	/// <summary>
	/// Advances by handing the iterator to hna, which updates the stored node pointer, and then
	/// returns the same iterator.
	/// </summary>
	internal unsafe static std.aaf* hmm(std.aaf* b)
	{
		hna((std.aao*)b);
		return b;
	}

	/// <summary>
	/// The element value starts 16 bytes into the node that the iterator points to. hmt and hnb
	/// compute the same address.
	/// </summary>
	internal unsafe static std.aag* hmn(std.aaf* b)
	{
		return (std.aag*)(*(int*)b + 16);
	}

	/// <summary>
	/// Begin iterator: copies the first word of the list object, which holds the head node pointer,
	/// into e.
	/// </summary>
	internal unsafe static std.aaf* hmo(std.aah* b, std.aaf* e)
	{
		*(int*)e = *(int*)b;
		return e;
	}

	internal unsafe static std.aag* hmq(std.aag* _Val)
	{
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hmr(std.aae* b, std.aae* _Right)
	{
		return *(int*)b == *(int*)_Right;
	}

	internal unsafe static std.aae* hms(std.aae* b)
	{
		hna((std.aao*)b);
		return b;
	}

	internal unsafe static std.aag* hmt(std.aaf* b)
	{
		return (std.aag*)(*(int*)b + 16);
	}

	/// <summary>
	/// Sets the iterator's node pointer. The list argument is not stored. hnc and hnd do the same
	/// for the other iterator types.
	/// </summary>
	internal unsafe static std.aaf* hmu(std.aaf* b, std.aaj* _Pnode, std.aak* _Plist)
	{
		*(int*)b = (int)_Pnode;
		return b;
	}

	internal unsafe static std.aaj** hmv(std.aal* b)
	{
		return (std.aaj**)b;
	}

	internal unsafe static std.aak* hmw(std.aal* b)
	{
		return (std.aak*)b;
	}

	/// <summary>
	/// Reads the first word of the object and returns it as a pointer to a node pointer.
	/// </summary>
	internal unsafe static std.aaj** hmx(std.aah* b)
	{
		return (std.aaj**)(*(int*)b);
	}

	internal unsafe static std.aan* hmy(std.aam* b)
	{
		return (std.aan*)b;
	}

	internal unsafe static std.aak* hmz(std.aan* b)
	{
		return (std.aak*)b;
	}

	internal unsafe static std.aag* hnb(std.aae* b)
	{
		return (std.aag*)(*(int*)b + 16);
	}

	internal unsafe static std.aae* hnc(std.aae* b, std.aaj* _Pnode, std.aak* _Plist)
	{
		*(int*)b = (int)_Pnode;
		return b;
	}

	internal unsafe static std.aaj** lep(std.aal* b)
	{
		return (std.aaj**)b;
	}

	internal unsafe static std.aao* hnd(std.aao* b, std.aaj* _Pnode, std.aak* _Plist)
	{
		*(int*)b = (int)_Pnode;
		return b;
	}

	internal unsafe static std.aak* leq(std.aal* b)
	{
		return (std.aak*)b;
	}

	internal unsafe static std.aan* ler(std.aam* b)
	{
		return (std.aan*)b;
	}

	internal unsafe static std.aak* les(std.aan* b)
	{
		return (std.aak*)b;
	}

	internal unsafe static std.aak* hnh(std.aak* _Val)
	{
		return _Val;
	}

	internal unsafe static std.aag* hni(std.aag* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Clears both words of an order-by entry: the column ordinal at offset 0 and the direction at
	/// offset 4.
	/// </summary>
	internal unsafe static Ixbemex.MIOrderBy* hnk(Ixbemex.MIOrderBy* b)
	{
		*(int*)b = 0;
		*(int*)((nint)b + 4) = 0;
		return b;
	}

	internal unsafe static void hnl(Ixbemex.MIOrderBy* b)
	{
	}

	/// <summary>
	/// Stores the column ordinal. If no direction has been set yet (0 at offset 4), it defaults the
	/// direction to 1, so a fresh entry from hnk gets direction 1 on its first column assignment. A
	/// direction set earlier by enr is kept.
	/// </summary>
	internal unsafe static uint enq(Ixbemex.MIOrderBy* b, uint ColOrd)
	{
		if (0 == *(int*)((nint)b + 4))
		{
			*(int*)((nint)b + 4) = 1;
		}
		*(int*)b = (int)ColOrd;
		return ColOrd;
	}

	/// <summary>
	/// Writes the direction to offset 4 and returns it. After this call, enq no longer changes the
	/// direction.
	/// </summary>
	internal unsafe static Ixbemex.MIOrderBy.MIOrderByDirection enr(Ixbemex.MIOrderBy* b, Ixbemex.MIOrderBy.MIOrderByDirection Direction)
	{
		*(Ixbemex.MIOrderBy.MIOrderByDirection*)((nint)b + 4) = Direction;
		return Direction;
	}

	/// <summary>
	/// Cursor fields sit before the cursor pointer: the column list is 252 bytes back, the
	/// expression 244, the order-by 240 and the group-by ordinals 236. This needs the same
	/// enclosing layout as the hnq, hnr and hns getters.
	/// </summary>
	internal unsafe static std.ki* hnp(DADatasetCommonCursor* b)
	{
		return (std.ki*)(*(int*)((nint)b - 252));
	}

	internal unsafe static Ixbemex.ExprPacket* hnq(DADatasetCommonCursor* b)
	{
		return (Ixbemex.ExprPacket*)(*(int*)((nint)b - 244));
	}

	internal unsafe static Ixbemex.MIOrderBy* hnr(DADatasetCommonCursor* b)
	{
		return (Ixbemex.MIOrderBy*)(*(int*)((nint)b - 240));
	}

	internal unsafe static uint* hns(DADatasetCommonCursor* b)
	{
		return (uint*)(*(int*)((nint)b - 236));
	}

	internal unsafe static void hnw(std.aaz* b)
	{
		hqt((std.abg*)b);
	}

	internal unsafe static void hnx(std.aba* b)
	{
		hqj((std.abd*)b);
	}

	internal unsafe static Ixbemex.MITable* hoj(DADatasetCommonCursor* b)
	{
		return (Ixbemex.MITable*)null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hoo(DADatasetCommonCursor* b, uint ord, Ixbemex.AllType* pValue)
	{
		return false;
	}

	/// <summary>
	/// Iterator inequality tests only the stored node word.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool hqe(std.aax* b, std.aax* _Right)
	{
		return *(int*)b != *(int*)_Right;
	}

	/// <summary>
	/// Element address is 16 bytes past the node held in the iterator's first word.
	/// </summary>
	internal unsafe static std.abc* hqg(std.abb* b)
	{
		return (std.abc*)(*(int*)b + 16);
	}

	/// <summary>
	/// Copies the container's first word into e to form the begin iterator.
	/// </summary>
	internal unsafe static std.abb* hqh(std.abd* b, std.abb* e)
	{
		*(int*)e = *(int*)b;
		return e;
	}

	/// <summary>
	/// Zeroes both words first, then stores the result of htn in the first word, so htn sees the
	/// object in a cleared state.
	/// </summary>
	internal unsafe static std.aba* hql(std.aba* b)
	{
		*(int*)b = 0;
		*(int*)((nint)b + 4) = 0;
		*(int*)b = htn((std.abl*)b);
		return b;
	}
}
