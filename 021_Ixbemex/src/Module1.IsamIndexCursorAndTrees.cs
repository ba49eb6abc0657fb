/*
 * Provides the low-level pieces of an ISAM index cursor, a dataset serializer's hex decoder, and
 * two parallel families of ordered trees keyed by int, all reading and writing fixed offsets
 * inside raw memory. The first tree family (ant, aoc, aoa nodes, ans values, anr/anl/anz
 * iterators) goes through kly, klq, kpa, kmx, kok and kol. The second (anw, aof, aod nodes, anv
 * values, anu/anm/aom iterators) mirrors it through kmf, klu, kpb, kof, koo and kop. In both
 * families a tree header holds a head-node pointer in word 0 and an element count in word 1. Each
 * node is 24 bytes, with its value starting at byte 16. Iterators are a single word holding the
 * current node pointer, so copying, comparing and dereferencing them is plain word arithmetic.
 */
using System.Runtime.InteropServices;
using Ixbemex;

static partial class Module1
{
    /// <summary>
    /// Zeroes the two header words of the pair and ignores _Val and both tag arguments, so the
    /// result is the same whatever is passed.
    /// </summary>
    unsafe static std.aei* ConstructPair(std.aei* self, std._One_then_variadic_args_t tag, std.aeg* _Val, std._Zero_then_variadic_args_t* innerTag)
    {
        ((int*)self)[0] = 0;
        ((int*)self)[1] = 0;
        return self;
    }

    unsafe static std.aeg* Forward(std.aeg* _Arg)
    {
        return _Arg;
    }

    unsafe static std.aek* ConstructPair(std.aek* self, std._Zero_then_variadic_args_t tag)
    {
        ((int*)self)[0] = 0;
        ((int*)self)[1] = 0;
        return self;
    }

    unsafe static std.aej* ConstructEmpty(std.aej* self)
    {
        ((int*)self)[0] = 0;
        ((int*)self)[1] = 0;
        return self;
    }

    unsafe static std.aen* Forward(std.aen* self)
    {
        return self;
    }

    /// <summary>
    /// Treats the record set as a DSCursor by a plain pointer cast, which works only because the
    /// cursor part starts at the same address; teardown is whatever DestroyCursor does.
    /// </summary>
    unsafe static void DestroySequentialRecordSet(DSISAMSequentialRecordSet* self)
    {
        DestroyCursor((DSCursor*)self);
        return;
    }

    /// <summary>
    /// Same cast-and-delegate teardown as DestroySequentialRecordSet, relying on the DSCursor part
    /// sharing the selector's address.
    /// </summary>
    unsafe static void DestroyRecordSelector(DSISAMRecordSelector* self)
    {
        DestroyCursor((DSCursor*)self);
        return;
    }

    /// <summary>
    /// Initialize and Reset report success without touching any state, while SetFilter, SetValue
    /// and IsEndOfData return false and GetPosition and GetValue return null, whatever the
    /// arguments.
    /// </summary>
    unsafe static bool IndexCursorInitialize(DSISAMDefaultIndexCursor* self)
    {
        return true;
    }

    unsafe static bool IndexCursorSetFilter(DSISAMDefaultIndexCursor* self, DAIndexFilter* filter)
    {
        return false;
    }

    unsafe static bool IndexCursorReset(DSISAMDefaultIndexCursor* self)
    {
        return true;
    }

    /// <summary>
    /// Word 3 (byte offset 12) of the cursor holds the key pointer; it is returned as stored, so
    /// the caller sees null if that word is zero.
    /// </summary>
    unsafe static MIDataKey* IndexCursorGetKey(DSISAMDefaultIndexCursor* self)
    {
        return (MIDataKey*)((int*)self)[3];
    }

    unsafe static bool IndexCursorIsEndOfData(DSISAMDefaultIndexCursor* self)
    {
        return false;
    }

    unsafe static std.ki* IndexCursorGetPosition(DSISAMDefaultIndexCursor* self)
    {
        return null;
    }

    unsafe static AllType* IndexCursorGetValue(DSISAMDefaultIndexCursor* self, uint ordinal)
    {
        return null;
    }

    unsafe static bool IndexCursorSetValue(DSISAMDefaultIndexCursor* self, uint ordinal, AllType* pAllType)
    {
        return false;
    }

    /// <summary>
    /// Word 2 (byte offset 8) is the direction flag: SetForward writes 0 and SetBackward writes 1,
    /// and both report success.
    /// </summary>
    unsafe static bool IndexCursorSetForward(DSISAMDefaultIndexCursor* self)
    {
        ((int*)self)[2] = 0;
        return true;
    }

    unsafe static bool IndexCursorSetBackward(DSISAMDefaultIndexCursor* self)
    {
        ((int*)self)[2] = 1;
        return true;
    }

    /// <summary>
    /// Only exactly 1 counts as backward and only exactly 0 as forward, so any other value in word
    /// 2 makes both IsBackward and IsForward return false.
    /// </summary>
    unsafe static bool IndexCursorIsBackward(DSISAMDefaultIndexCursor* self)
    {
        return ((int*)self)[2] == 1;
    }

    unsafe static bool IndexCursorIsForward(DSISAMDefaultIndexCursor* self)
    {
        return ((int*)self)[2] == 0;
    }

    static int GetIntMinimum()
    {
        return int.MinValue;
    }

    static uint GetUIntMaximum()
    {
        return uint.MaxValue;
    }

    /// <summary>
    /// An ann is handed to kji as an anw by pointer cast, so the two types must share their leading
    /// layout.
    /// </summary>
    unsafe static void DestroyTree(std.ann* self)
    {
        kji((std.anw*)self);
        return;
    }

    /// <summary>
    /// An ano is handed to kiy as an ant by pointer cast, the same arrangement as the ann/anw
    /// overload above.
    /// </summary>
    unsafe static void DestroyTree(std.ano* self)
    {
        kiy((std.ant*)self);
        return;
    }

    /// <summary>
    /// Turns a NUL-terminated UTF-16 hex string into bytes, two characters per byte with the high
    /// nibble first, and always returns true.
    /// </summary>
    unsafe static bool HexDecode(DADatasetSerializer* self, byte* outbuf, char* buffer)
    {
        byte* output;
        uint pairCount;
        char* end;

        // Finds the terminator first, because the pair count is derived from the string length
        // rather than checked character by character during decoding.
        end = buffer;
        while (*end != '\0')
        {
            end = end + 1;
        }
        // Integer division drops an odd trailing character: for the string 3F7, the length is 3,
        // pairCount is 1, and the 7 is never read. outbuf must have room for at least length / 2
        // bytes.
        pairCount = (uint)((end - buffer) / 2L);
        output = outbuf;
        // An empty string gives pairCount 0, so nothing is written. Each pass consumes two
        // characters and emits one byte.
        while (pairCount > 0U)
        {
            *output = (byte)(HexDigitValue(self, buffer[0]) << 4);
            *output = (byte)(HexDigitValue(self, buffer[1]) | (int)(*output));
            pairCount = pairCount - 1U;
            buffer = buffer + 2;
            output = output + 1;
        }
        return true;
    }

    /// <summary>
    /// Maps one hex digit character to its value 0 to 15 by switching on its distance from '0'.
    /// Upper and lower case letters are both accepted, and any other character, including NUL,
    /// falls through with value 0.
    /// </summary>
    unsafe static byte HexDigitValue(DADatasetSerializer* self, [MarshalAs(UnmanagedType.U2)] char _in)
    {
        char value;

        value = '\0';
        // Digits 0 to 9 are offsets 0 to 9. A to F (codes 65 to 70) are offsets 17 to 22, and a to
        // f (codes 97 to 102) are offsets 49 to 54. Values 10 to 15 are written as the chars \n,
        // \v, \f, \r, \x000E and \x000F.
        switch (_in - 48)
        {
            case 0:
            {
                value = '\0';
                break;
            }
            case 1:
            {
                value = '\u0001';
                break;
            }
            case 2:
            {
                value = '\u0002';
                break;
            }
            case 3:
            {
                value = '\u0003';
                break;
            }
            case 4:
            {
                value = '\u0004';
                break;
            }
            case 5:
            {
                value = '\u0005';
                break;
            }
            case 6:
            {
                value = '\u0006';
                break;
            }
            case 7:
            {
                value = '\a';
                break;
            }
            case 8:
            {
                value = '\b';
                break;
            }
            case 9:
            {
                value = '\t';
                break;
            }
            // Example: 'A' or 'a' gives offset 17 or 49 and lands here, returning 10, the code
            // point of '\n'.
            case 17:
            case 49:
            {
                value = '\n';
                break;
            }
            case 18:
            case 50:
            {
                value = '\v';
                break;
            }
            case 19:
            case 51:
            {
                value = '\f';
                break;
            }
            case 20:
            case 52:
            {
                value = '\r';
                break;
            }
            case 21:
            case 53:
            {
                value = '\x000E';
                break;
            }
            case 22:
            case 54:
            {
                value = '\x000F';
                break;
            }
        }
        return (byte)(value);
    }

    /// <summary>
    /// Both overloads return the MAPFILE embedded at byte offset 168, so anp and anq must place it
    /// at the same offset.
    /// </summary>
    unsafe static MAPFILE* GetMapFile(anp* self)
    {
        return (MAPFILE*)((byte*)self + 168L);
    }

    unsafe static MAPFILE* GetMapFile(anq* self)
    {
        return (MAPFILE*)((byte*)self + 168L);
    }

    /// <summary>
    /// Two iterators differ exactly when their stored node pointers differ. This is the negation of
    /// IteratorsEqual for the same type.
    /// </summary>
    unsafe static bool IteratorsDiffer(std.anl* self, std.anl* _Right)
    {
        return !(((int*)self)[0] == ((int*)_Right)[0]);
    }

    /// <summary>
    /// The value lives 16 bytes into the node pointed to by the iterator's single word. The pointer
    /// is kept in an int slot, so the arithmetic is done on the integer form.
    /// </summary>
    unsafe static std.ans* GetValue(std.anr* self)
    {
        return (std.ans*)(((int*)self)[0] + 16);
    }

    /// <summary>
    /// Word 1 of the tree header is the element count, so the tree is empty exactly when that count
    /// is zero.
    /// </summary>
    unsafe static bool IsEmpty(std.ant* self)
    {
        return ((int*)self)[1] == 0;
    }

    /// <summary>
    /// The end position is the head node itself: the iterator just receives the header's word 0.
    /// </summary>
    unsafe static std.anr* End(std.ant* self, std.anr* result)
    {
        *(int*)(result) = ((int*)self)[0];
        return result;
    }

    /// <summary>
    /// Clears head and count, then takes the head pointer from kly. The count therefore stays 0
    /// after construction.
    /// </summary>
    unsafe static std.ano* ConstructTree(std.ano* self)
    {
        ((int*)self)[0] = 0;
        ((int*)self)[1] = 0;
        ((int*)self)[0] = (int)kly((std.aoc*)self);
        return self;
    }

    unsafe static bool IteratorsDiffer(std.anm* self, std.anm* _Right)
    {
        return !(((int*)self)[0] == ((int*)_Right)[0]);
    }

    unsafe static std.anv* GetValue(std.anu* self)
    {
        return (std.anv*)(((int*)self)[0] + 16);
    }

    unsafe static bool IsEmpty(std.anw* self)
    {
        return ((int*)self)[1] == 0;
    }

    unsafe static std.anu* End(std.anw* self, std.anu* result)
    {
        *(int*)(result) = ((int*)self)[0];
        return result;
    }

    unsafe static std.ann* ConstructTree(std.ann* self)
    {
        ((int*)self)[0] = 0;
        ((int*)self)[1] = 0;
        ((int*)self)[0] = (int)kmf((std.aof*)self);
        return self;
    }

    unsafe static std.anv* Forward(std.anv* _Val)
    {
        return _Val;
    }

    unsafe static std.ans* Forward(std.ans* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Returns the node pointer held in the iterator's only word.
    /// </summary>
    unsafe static std.aoa* GetNode(std.anz* self)
    {
        return (std.aoa*)((int*)self)[0];
    }

    unsafe static bool IteratorsEqual(std.anl* self, std.anl* _Right)
    {
        return ((int*)self)[0] == ((int*)_Right)[0];
    }

    /// <summary>
    /// Advances by reinterpreting the anr as an anz and letting klq move it. This works because all
    /// three iterator types of this family keep the node pointer in word 0.
    /// </summary>
    unsafe static std.anr* Increment(std.anr* self)
    {
        klq((std.anz*)self);
        return self;
    }

    unsafe static std.ans* Dereference(std.anr* self)
    {
        return (std.ans*)(((int*)self)[0] + 16);
    }

    /// <summary>
    /// Only the node pointer is stored, and _Plist is not kept, so an iterator is one word wide.
    /// </summary>
    unsafe static std.anr* ConstructIterator(std.anr* self, std.aoa* _Pnode, std.aob* _Plist)
    {
        *(int*)(self) = (int)_Pnode;
        return self;
    }

    /// <summary>
    /// Header layout for aoc: the head pointer is at offset 0 and the uint count at offset 4.
    /// GetSizeAddress and GetCountAddress return the same address.
    /// </summary>
    unsafe static uint* GetSizeAddress(std.aoc* self)
    {
        return (uint*)((byte*)self + 4L);
    }

    unsafe static std.aoa** GetHeadAddress(std.aoc* self)
    {
        return (std.aoa**)self;
    }

    unsafe static std.aob* AsContainer(std.aoc* self)
    {
        return (std.aob*)self;
    }

    unsafe static std.alf* GetAllocator(std.aoc* self)
    {
        return (std.alf*)self;
    }

    /// <summary>
    /// Passes the head node to egs with count 1 and element size 24, the same arguments FreeNode
    /// and ReleaseNode pass for ordinary nodes.
    /// </summary>
    unsafe static void FreeHead(std.aoc* self)
    {
        egs((void*)((int*)self)[0], 1U, 24U);
        return;
    }

    /// <summary>
    /// The key is the first int of the value stored at node offset 16, which matches ExtractKey and
    /// KeyOf returning the value pointer itself as the key.
    /// </summary>
    unsafe static int* NodeKey(std.ant* self, std.aoa* _Pnode)
    {
        return (int*)((byte*)_Pnode + 16L);
    }

    /// <summary>
    /// The head node's first three pointer slots sit at 0, 4 and 8. GetLeftmost reads slot 0,
    /// GetRoot slot 4 and GetRightmost slot 8. The 4-byte strides mean these slots hold 4-byte
    /// pointers.
    /// </summary>
    unsafe static std.aoa** GetRoot(std.ant* self)
    {
        return (std.aoa**)(((int*)self)[0] + 4);
    }

    unsafe static std.aoa** GetRightmost(std.ant* self)
    {
        return (std.aoa**)(((int*)self)[0] + 8);
    }

    unsafe static std.aoa** GetLeftmost(std.ant* self)
    {
        return (std.aoa**)((int*)self)[0];
    }

    /// <summary>
    /// Removes every node below and including _Rootnode. It recurses into the pointer at offset 8
    /// and iterates down the pointer at offset 0, so recursion depth follows only one direction of
    /// the tree.
    /// </summary>
    unsafe static void EraseSubtree(std.ant* self, std.aoa* _Rootnode)
    {
        std.aoa* node;

        node = _Rootnode;
        // A nonzero byte at offset 13 marks a stop node, so passing such a node erases nothing,
        // and the walk ends on reaching one.
        if (*((sbyte*)_Rootnode + 13) == 0)
        {
            do
            {
                // The offset-8 subtree is cleared first, while the current node is still intact
                // and its links can be read.
                EraseSubtree(self, (std.aoa*)*(int*)((byte*)node + 8));
                // The offset-0 link is read before the current node is handed to egs, since its
                // memory is not read after that call.
                node = (std.aoa*)*(int*)node;
                egs((void*)_Rootnode, 1U, 24U);
                _Rootnode = node;
            }
            while (*((sbyte*)node + 13) == 0);
        }
        return;
    }

    /// <summary>
    /// Stores into the result iterator the node pointer that kmx returns for the key.
    /// </summary>
    unsafe static std.anr* LowerBound(std.ant* self, std.anr* result, int* _Keyval)
    {
        *(int*)(result) = (int)kmx(self, _Keyval);
        return result;
    }

    unsafe static uint Size(std.ant* self)
    {
        return (uint)((int*)self)[1];
    }

    /// <summary>
    /// Same as the ano constructor: zero head and count, then take the head from kly. _Parg is not
    /// used.
    /// </summary>
    unsafe static std.ant* ConstructTree(std.ant* self, std.alf* _Parg)
    {
        ((int*)self)[0] = 0;
        ((int*)self)[1] = 0;
        ((int*)self)[0] = (int)kly((std.aoc*)self);
        return self;
    }

    unsafe static bool IteratorsEqual(std.anm* self, std.anm* _Right)
    {
        return ((int*)self)[0] == ((int*)_Right)[0];
    }

    unsafe static std.anu* Increment(std.anu* self)
    {
        klu((std.aom*)self);
        return self;
    }

    unsafe static std.anv* Dereference(std.anu* self)
    {
        return (std.anv*)(((int*)self)[0] + 16);
    }

    unsafe static std.anu* ConstructIterator(std.anu* self, std.aod* _Pnode, std.aoe* _Plist)
    {
        *(int*)(self) = (int)_Pnode;
        return self;
    }

    unsafe static uint* GetSizeAddress(std.aof* self)
    {
        return (uint*)((byte*)self + 4L);
    }

    unsafe static std.aod** GetHeadAddress(std.aof* self)
    {
        return (std.aod**)self;
    }

    unsafe static std.aoe* AsContainer(std.aof* self)
    {
        return (std.aoe*)self;
    }

    unsafe static void FreeHead(std.aof* self)
    {
        egs((void*)((int*)self)[0], 1U, 24U);
        return;
    }

    unsafe static std.aod** GetRoot(std.anw* self)
    {
        return (std.aod**)(((int*)self)[0] + 4);
    }

    unsafe static std.aod** GetRightmost(std.anw* self)
    {
        return (std.aod**)(((int*)self)[0] + 8);
    }

    unsafe static std.aod** GetLeftmost(std.anw* self)
    {
        return (std.aod**)((int*)self)[0];
    }

    /// <summary>
    /// Mirror of the ant EraseSubtree for aod nodes: recursion through offset 8, iteration through
    /// offset 0, and a nonzero byte at offset 13 as the stop mark.
    /// </summary>
    unsafe static void EraseSubtree(std.anw* self, std.aod* _Rootnode)
    {
        std.aod* node;

        node = _Rootnode;
        if (*((sbyte*)_Rootnode + 13) == 0)
        {
            do
            {
                EraseSubtree(self, (std.aod*)*(int*)((byte*)node + 8));
                node = (std.aod*)*(int*)node;
                egs((void*)_Rootnode, 1U, 24U);
                _Rootnode = node;
            }
            while (*((sbyte*)node + 13) == 0);
        }
        return;
    }

    unsafe static uint Size(std.anw* self)
    {
        return (uint)((int*)self)[1];
    }

    unsafe static std.anw* ConstructTree(std.anw* self, std.alf* _Parg)
    {
        ((int*)self)[0] = 0;
        ((int*)self)[1] = 0;
        ((int*)self)[0] = (int)kmf((std.aof*)self);
        return self;
    }

    unsafe static std.aoh* GetValueHolder(std.aog* self)
    {
        return (std.aoh*)self;
    }

    unsafe static std.alf* GetAllocator(std.aog* self)
    {
        return (std.alf*)self;
    }

    unsafe static std.aob* AsContainer(std.aoh* self)
    {
        return (std.aob*)self;
    }

    unsafe static std.anl* Increment(std.anl* self)
    {
        klq((std.anz*)self);
        return self;
    }

    unsafe static std.ans* Dereference(std.anl* self)
    {
        return (std.ans*)(((int*)self)[0] + 16);
    }

    unsafe static std.anl* ConstructIterator(std.anl* self, std.aoa* _Pnode, std.aob* _Plist)
    {
        *(int*)(self) = (int)_Pnode;
        return self;
    }

    /// <summary>
    /// Passes the pointer, the caller's count and the fixed 24-byte element size to egs. This
    /// matches Allocate, which obtains nodes from egr with the same 24.
    /// </summary>
    unsafe static void Deallocate(std.aoi* self, std.aoa* _Ptr, uint _Count)
    {
        egs((void*)_Ptr, _Count, 24U);
        return;
    }

    unsafe static uint* GetCountAddress(std.aoc* self)
    {
        return (uint*)((byte*)self + 4L);
    }

    unsafe static std.aoa** GetHeadNodeAddress(std.aoc* self)
    {
        return (std.aoa**)self;
    }

    unsafe static std.aoi* GetNodeAllocator(std.aoc* self)
    {
        return (std.aoi*)self;
    }

    unsafe static void FreeNode(std.aoc* self, std.aoa* _Pnode)
    {
        egs((void*)_Pnode, 1U, 24U);
        return;
    }

    unsafe static std.aoc* ConstructTree(std.aoc* self, std.alf* _Parg)
    {
        ((int*)self)[0] = 0;
        ((int*)self)[1] = 0;
        ((int*)self)[0] = (int)kly(self);
        return self;
    }

    unsafe static int* ExtractKey(std.ant* self, std.ans* _Val)
    {
        return (int*)_Val;
    }

    unsafe static std.aok* GetValueHolder(std.aoj* self)
    {
        return (std.aok*)self;
    }

    unsafe static std.aoe* AsContainer(std.aok* self)
    {
        return (std.aoe*)self;
    }

    unsafe static std.anm* Increment(std.anm* self)
    {
        klu((std.aom*)self);
        return self;
    }

    unsafe static std.anv* Dereference(std.anm* self)
    {
        return (std.anv*)(((int*)self)[0] + 16);
    }

    unsafe static std.anm* ConstructIterator(std.anm* self, std.aod* _Pnode, std.aoe* _Plist)
    {
        *(int*)(self) = (int)_Pnode;
        return self;
    }

    unsafe static void Deallocate(std.aol* self, std.aod* _Ptr, uint _Count)
    {
        egs((void*)_Ptr, _Count, 24U);
        return;
    }

    unsafe static uint* GetCountAddress(std.aof* self)
    {
        return (uint*)((byte*)self + 4L);
    }

    unsafe static std.aod** GetHeadNodeAddress(std.aof* self)
    {
        return (std.aod**)self;
    }

    unsafe static std.aol* GetNodeAllocator(std.aof* self)
    {
        return (std.aol*)self;
    }

    unsafe static void FreeNode(std.aof* self, std.aod* _Pnode)
    {
        egs((void*)_Pnode, 1U, 24U);
        return;
    }

    unsafe static std.aof* ConstructTree(std.aof* self, std.alf* _Parg)
    {
        ((int*)self)[0] = 0;
        ((int*)self)[1] = 0;
        ((int*)self)[0] = (int)kmf(self);
        return self;
    }

    unsafe static std.aoi* GetNodeAllocator(std.aoh* self)
    {
        return (std.aoi*)self;
    }

    unsafe static std.anz* ConstructIterator(std.anz* self, std.aoa* _Pnode, std.aob* _Plist)
    {
        *(int*)(self) = (int)_Pnode;
        return self;
    }

    unsafe static std.aob* AsContainerBase(std.aoc* self)
    {
        return (std.aob*)self;
    }

    unsafe static void AllocateHead(std.aoc* self)
    {
        ((int*)self)[0] = (int)kly(self);
        return;
    }

    unsafe static std.aol* GetNodeAllocator(std.aok* self)
    {
        return (std.aol*)self;
    }

    unsafe static std.aom* ConstructIterator(std.aom* self, std.aod* _Pnode, std.aoe* _Plist)
    {
        *(int*)(self) = (int)_Pnode;
        return self;
    }

    unsafe static std.aoe* AsContainerBase(std.aof* self)
    {
        return (std.aoe*)self;
    }

    unsafe static void AllocateHead(std.aof* self)
    {
        ((int*)self)[0] = (int)kmf(self);
        return;
    }

    unsafe static std.aoh* GetValueHolderBase(std.aog* self)
    {
        return (std.aoh*)self;
    }

    unsafe static std.aob* AsContainerBase(std.aoh* self)
    {
        return (std.aob*)self;
    }

    unsafe static std.aok* GetValueHolderBase(std.aoj* self)
    {
        return (std.aok*)self;
    }

    unsafe static std.aoe* AsContainerBase(std.aok* self)
    {
        return (std.aoe*)self;
    }

    unsafe static std.aod* GetNode(std.aom* self)
    {
        return (std.aod*)((int*)self)[0];
    }

    /// <summary>
    /// Requests _Count elements of 24 bytes from egr. The third argument is always true here.
    /// </summary>
    unsafe static std.aoa* Allocate(std.aoi* self, uint _Count)
    {
        return (std.aoa*)egr(_Count, 24U, true);
    }

    unsafe static std.aod* Allocate(std.aol* self, uint _Count)
    {
        return (std.aod*)egr(_Count, 24U, true);
    }

    /// <summary>
    /// Saturates a 64-bit value into the uint range. For example, -3 gives 0, 5000000000 gives
    /// 4294967295 and 70000 stays 70000.
    /// </summary>
    static uint ClampToUInt32(long value)
    {
        uint result;

        result = 0U;
        if (value >= 0L)
        {
            result = uint.MaxValue;
            // Reached only for non-negative values, so the unsigned compare is the upper bound
            // check alone.
            if ((ulong)(value) <= 4294967295uL)
            {
                result = (uint)(value);
            }
        }
        return result;
    }

    /// <summary>
    /// Returns value as an int when it fits in the int range, and defaultValue otherwise.
    /// </summary>
    static int ToInt32OrDefault(long value, int defaultValue)
    {
        int result;

        result = defaultValue;
        // Adding 2^31 shifts the int range to 0 through 2^32-1, and the ulong cast turns any
        // negative sum into a huge number, so a single compare checks both bounds. For example,
        // -2147483648 gives 0 and passes, while -2147483649 gives -1, which wraps to the ulong
        // maximum and fails. 2147483648 gives 4294967296, which also fails.
        if ((ulong)(value + 2147483648L) <= 4294967295uL)
        {
            result = (int)(value);
        }
        return result;
    }

    unsafe static std.aob* Forward(std.aob* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Fills result through knj and returns the same pointer, so the caller may chain on it.
    /// </summary>
    unsafe static std.aon* Find(std.ano* self, std.aon* result, int* _Keyval)
    {
        knj(self, result, _Keyval);
        return result;
    }

    unsafe static std.aoe* Forward(std.aoe* _Val)
    {
        return _Val;
    }

    unsafe static std.aoo* Find(std.ann* self, std.aoo* result, int* _Keyval)
    {
        knk(self, result, _Keyval);
        return result;
    }

    unsafe static std.anv* Move(std.anv* _Val)
    {
        return _Val;
    }

    unsafe static std.ans* Move(std.ans* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// These DestroyValue overloads do nothing, so neither the values nor the stored node pointers
    /// get any teardown when a node is released.
    /// </summary>
    unsafe static void DestroyValue(std.aoi* allocator, std.ans* _Ptr)
    {
        return;
    }

    unsafe static void DestroyValue(std.aol* allocator, std.anv* _Ptr)
    {
        return;
    }

    unsafe static std.aoa** Forward(std.aoa** _Val)
    {
        return _Val;
    }

    unsafe static void DestroyValue(std.aoi* allocator, std.aoa** _Ptr)
    {
        return;
    }

    unsafe static std.aog* ConstructPair(std.aog* self, std._One_then_variadic_args_t tag, std.alf* _Val, std._Zero_then_variadic_args_t* innerTag)
    {
        ((int*)self)[0] = 0;
        ((int*)self)[1] = 0;
        return self;
    }

    unsafe static int* KeyOf(std.ans* _Val)
    {
        return (int*)_Val;
    }

    unsafe static std.aod** Forward(std.aod** _Val)
    {
        return _Val;
    }

    unsafe static void DestroyValue(std.aol* allocator, std.aod** _Ptr)
    {
        return;
    }

    unsafe static std.aoj* ConstructPair(std.aoj* self, std._One_then_variadic_args_t tag, std.alf* _Val, std._Zero_then_variadic_args_t* innerTag)
    {
        ((int*)self)[0] = 0;
        ((int*)self)[1] = 0;
        return self;
    }

    /// <summary>
    /// Copies one pointer-sized word from source to _Ptr and ignores the allocator argument.
    /// </summary>
    unsafe static void ConstructValue(std.aoi* allocator, std.aoa** _Ptr, std.aoa** source)
    {
        *(int*)(_Ptr) = *(int*)(source);
        return;
    }

    unsafe static void ConstructValue(std.aol* allocator, std.aod** _Ptr, std.aod** source)
    {
        *(int*)(_Ptr) = *(int*)(source);
        return;
    }

    /// <summary>
    /// Orders keys by plain signed comparison of the ints they point to, so -1 sorts before 0.
    /// Equal keys are not less in either direction.
    /// </summary>
    unsafe static bool KeyLess(std.ant* self, int* _Left, int* _Right)
    {
        return *_Left < *_Right;
    }

    unsafe static std.alf* GetAllocatorBase(std.aoc* self)
    {
        return (std.alf*)self;
    }

    unsafe static std.alf* GetAllocatorBase(std.aog* self)
    {
        return (std.alf*)self;
    }

    unsafe static std.aoh* ConstructPair(std.aoh* self, std._Zero_then_variadic_args_t tag)
    {
        ((int*)self)[0] = 0;
        ((int*)self)[1] = 0;
        return self;
    }

    unsafe static std.aok* ConstructPair(std.aok* self, std._Zero_then_variadic_args_t tag)
    {
        ((int*)self)[0] = 0;
        ((int*)self)[1] = 0;
        return self;
    }

    unsafe static std.aoa** Move(std.aoa** _Arg)
    {
        return _Arg;
    }

    unsafe static std.aod** Move(std.aod** _Arg)
    {
        return _Arg;
    }

    unsafe static std.aob* ConstructEmpty(std.aob* self)
    {
        ((int*)self)[0] = 0;
        ((int*)self)[1] = 0;
        return self;
    }

    unsafe static std.aoi* Forward(std.aoi* self)
    {
        return self;
    }

    unsafe static std.aoe* ConstructEmpty(std.aoe* self)
    {
        ((int*)self)[0] = 0;
        ((int*)self)[1] = 0;
        return self;
    }

    unsafe static std.aol* Forward(std.aol* self)
    {
        return self;
    }

    unsafe static std.alf* GetAllocator(std.aof* self)
    {
        return (std.alf*)self;
    }

    unsafe static int* NodeKey(std.anw* self, std.aod* _Pnode)
    {
        return (int*)((byte*)_Pnode + 16L);
    }

    unsafe static std.anu* LowerBound(std.anw* self, std.anu* result, int* _Keyval)
    {
        *(int*)(result) = (int)kof(self, _Keyval);
        return result;
    }

    unsafe static std.alf* GetAllocator(std.aoj* self)
    {
        return (std.alf*)self;
    }

    unsafe static int* ExtractKey(std.anw* self, std.anv* _Val)
    {
        return (int*)_Val;
    }

    /// <summary>
    /// The aos tuple holds one int pointer in its first word. TupleGet reads that pointer back
    /// unchanged.
    /// </summary>
    unsafe static std.aos* ConstructTuple(std.aos* self, int* _This_arg)
    {
        *(int*)(self) = (int)_This_arg;
        return self;
    }

    /// <summary>
    /// Builds a new node from the piecewise key and value arguments through kok. kol then receives
    /// the insert position, the new node's value address and the node itself, and fills result.
    /// </summary>
    unsafe static std.anr* InsertAt(std.ant* self, std.anr* result, std.anl _Where, std.piecewise_construct_t* piecewise, std.aos* keyArgs, std.cd* valueArgs)
    {
        std.aoa* node;

        node = kok((std.aoc*)self, piecewise, keyArgs, valueArgs);
        // The value is passed as node + 16 because every node stores its value at that offset.
        kol(self, result, _Where, (std.ans*)((byte*)node + 16L), node);
        return result;
    }

    unsafe static std.anu* InsertAt(std.anw* self, std.anu* result, std.anm _Where, std.piecewise_construct_t* piecewise, std.aos* keyArgs, std.cd* valueArgs)
    {
        std.aod* node;

        node = koo((std.aof*)self, piecewise, keyArgs, valueArgs);
        kop(self, result, _Where, (std.anv*)((byte*)node + 16L), node);
        return result;
    }

    unsafe static int* KeyOf(std.anv* _Val)
    {
        return (int*)_Val;
    }

    unsafe static bool KeyLess(std.anw* self, int* _Left, int* _Right)
    {
        return *_Left < *_Right;
    }

    unsafe static std.alf* GetAllocatorBase(std.aof* self)
    {
        return (std.alf*)self;
    }

    unsafe static std.alf* GetAllocatorBase(std.aoj* self)
    {
        return (std.alf*)self;
    }

    unsafe static std.aos* ConstructTupleBase(std.aos* self, int* _This_arg)
    {
        *(int*)(self) = (int)_This_arg;
        return self;
    }

    unsafe static std.aos* Forward(std.aos* _Arg)
    {
        return _Arg;
    }

    unsafe static std.anr* Forward(std.anr* _Arg)
    {
        return _Arg;
    }

    unsafe static std.anr* Move(std.anr* _Arg)
    {
        return _Arg;
    }

    unsafe static std.anu* Forward(std.anu* _Arg)
    {
        return _Arg;
    }

    unsafe static std.anu* Move(std.anu* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Steps back by reinterpreting the iterator as an anz and letting kpa move it, just as
    /// Increment uses klq.
    /// </summary>
    unsafe static std.anl* Decrement(std.anl* self)
    {
        kpa((std.anz*)self);
        return self;
    }

    /// <summary>
    /// The default iterator has a null node pointer, so it compares equal only to another iterator
    /// holding null.
    /// </summary>
    unsafe static std.anl* ConstructIterator(std.anl* self)
    {
        ((int*)self)[0] = 0;
        return self;
    }

    unsafe static void ReleaseNode(std.aoc* self, std.aoa* _Pnode)
    {
        egs((void*)_Pnode, 1U, 24U);
        return;
    }

    unsafe static void ReleaseNode(std.ant* self, std.aoa* _Newnode)
    {
        egs((void*)_Newnode, 1U, 24U);
        return;
    }

    unsafe static std.anm* Decrement(std.anm* self)
    {
        kpb((std.aom*)self);
        return self;
    }

    unsafe static std.anm* ConstructIterator(std.anm* self)
    {
        ((int*)self)[0] = 0;
        return self;
    }

    unsafe static void ReleaseNode(std.aof* self, std.aod* _Pnode)
    {
        egs((void*)_Pnode, 1U, 24U);
        return;
    }

    unsafe static void ReleaseNode(std.anw* self, std.aod* _Newnode)
    {
        egs((void*)_Newnode, 1U, 24U);
        return;
    }

    unsafe static std.anz* ConstructIterator(std.anz* self)
    {
        ((int*)self)[0] = 0;
        return self;
    }

    unsafe static std.aom* ConstructIterator(std.aom* self)
    {
        ((int*)self)[0] = 0;
        return self;
    }

    unsafe static std.aos* ConstructTuple(std.aos* self, std._Exact_args_t tag, int* _This_arg)
    {
        *(int*)(self) = (int)_This_arg;
        return self;
    }

    unsafe static std.ans* AddressOf(std.ans* _Arg)
    {
        return _Arg;
    }

    unsafe static std.anv* AddressOf(std.anv* _Arg)
    {
        return _Arg;
    }

    unsafe static std.anr* Decrement(std.anr* self)
    {
        kpa((std.anz*)self);
        return self;
    }

    /// <summary>
    /// All four MaxSize overloads return this same fixed count whatever state the tree or allocator
    /// is in.
    /// </summary>
    unsafe static uint MaxSize(std.ant* self)
    {
        return 178956970U;
    }

    unsafe static std.anu* Decrement(std.anu* self)
    {
        kpb((std.aom*)self);
        return self;
    }

    unsafe static uint MaxSize(std.anw* self)
    {
        return 178956970U;
    }

    unsafe static uint MaxSize(std.aoi* allocator)
    {
        return 178956970U;
    }

    unsafe static std.aoi* GetNodeAllocatorBase(std.aoc* self)
    {
        return (std.aoi*)self;
    }

    unsafe static uint MaxSize(std.aol* allocator)
    {
        return 178956970U;
    }

    unsafe static std.aol* GetNodeAllocatorBase(std.aof* self)
    {
        return (std.aol*)self;
    }

    unsafe static std.aoi* GetNodeAllocatorBase(std.aoh* self)
    {
        return (std.aoi*)self;
    }

    unsafe static std.aol* GetNodeAllocatorBase(std.aok* self)
    {
        return (std.aol*)self;
    }

    unsafe static std.aou* ConstructTuple(std.aou* self, int* _Arg)
    {
        *(int*)(self) = (int)_Arg;
        return self;
    }

    /// <summary>
    /// Hands back _Node unchanged. The value argument is not read.
    /// </summary>
    unsafe static std.aoa* ResolveNode(std.ant* self, std.aoa* _Node, std.ans* value)
    {
        return _Node;
    }

    unsafe static std.aod* ResolveNode(std.anw* self, std.aod* _Node, std.anv* value)
    {
        return _Node;
    }

    unsafe static std.aos* Move(std.aos* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the stored int pointer itself, not the int it points to.
    /// </summary>
    unsafe static int* TupleGet(std.aos* _Tuple)
    {
        return (int*)*(int*)(_Tuple);
    }

    /// <summary>
    /// Copies kpchName into the buffer at 8 bytes past the pointer held in word 2, passing 32 to
    /// kvo. It reports true whatever kvo does.
    /// </summary>
    unsafe static bool SetColumnName(DSColumn* self, char* kpchName)
    {
        kvo((char*)(((int*)self)[2] + 8), kpchName, 32U);
        return true;
    }

    /// <summary>
    /// Returns kza's result for the given rectangle against the LRECT stored 4 bytes into the
    /// search object. The bool argument is not read.
    /// </summary>
    unsafe static bool MbrIntersects(DAMBRSearch* self, LRECT* MBR, [MarshalAs(UnmanagedType.U1)] bool unused)
    {
        return kza(MBR, (LRECT*)((byte*)self + 4L));
    }

    /// <summary>
    /// The three dataset getters return words 6, 7 and 8, at byte offsets 24, 28 and 32,
    /// reinterpreted as uint.
    /// </summary>
    unsafe static uint GetDatasetFirstValue(DPDataset* self)
    {
        return (uint)((int*)self)[6];
    }

    unsafe static uint GetDatasetSecondValue(DPDataset* self)
    {
        return (uint)((int*)self)[7];
    }

    unsafe static uint GetDatasetThirdValue(DPDataset* self)
    {
        return (uint)((int*)self)[8];
    }

    /// <summary>
    /// GetColumnInfo and GetValue report false without writing their outputs, and GetTable returns
    /// null, whatever arguments are passed.
    /// </summary>
    unsafe static bool CursorGetColumnInfo(DSCursor* self, uint ord, MIColumnInfo** columnInfo)
    {
        return false;
    }

    unsafe static bool CursorGetValue(DSCursor* self, uint ord, AllType* pAllType)
    {
        return false;
    }

    /// <summary>
    /// Reads a pointer-sized word 72 bytes before self. self must therefore point inside a larger
    /// object whose key pointer sits at that negative offset. The method always reports true.
    /// </summary>
    unsafe static bool CursorGetKey(DSCursor* self, MIDataKey** ppKey)
    {
        *(int*)(ppKey) = *(int*)((byte*)self - 72L);
        return true;
    }

    unsafe static MITable* CursorGetTable(DSCursor* self)
    {
        return null;
    }

    /// <summary>
    /// The expression pointer sits 80 bytes before self and the position pointer 84 bytes before,
    /// both in the same enclosing object as the key.
    /// </summary>
    unsafe static ExprPacket* CursorGetExpression(DSCursor* self)
    {
        return (ExprPacket*)*(int*)((byte*)self - 80L);
    }

    unsafe static std.ki* CursorGetPosition(DSCursor* self)
    {
        return (std.ki*)*(int*)((byte*)self - 84L);
    }

    /// <summary>
    /// Calls hed on the cursor viewed as a DPAccessor first, then ksi on the cursor itself.
    /// Swapping the two calls would change what each sees.
    /// </summary>
    unsafe static void DestroyCursor(DSCursor* self)
    {
        hed((DPAccessor*)self);
        ksi(self);
        return;
    }

    /// <summary>
    /// Both capability checks report true for every SPDataset without reading it.
    /// </summary>
    unsafe static bool SpatialDatasetCanRead(SPDataset* self)
    {
        return true;
    }

    unsafe static bool SpatialDatasetCanWrite(SPDataset* self)
    {
        return true;
    }
}
