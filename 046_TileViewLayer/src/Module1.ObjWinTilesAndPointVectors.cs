/*
 * Reads and writes flags, pointers and numbers at fixed byte offsets inside ObjWinImpl,
 * ViewDocImpl, TileViewLayerImpl and TileServerViewDocImpl objects, and adds tile-grid math plus
 * growable arrays of DPNT points and doubles. The tile helpers share state on a TileViewLayerImpl:
 * SetTileSize stores tile width and height at byte offsets 100 and 104, GetTileCount caches
 * per-axis tile counts at offsets 224 and 228, and PixelToTile and GetPixelSize divide or multiply
 * by those sizes, so the sizes must be set before those calls. InitLog2 must run before Log2Abs,
 * because it fills the static divisor apf. Each array keeps three 32-bit words, begin, last and
 * end, from which count, capacity and growth are found by pointer subtraction, with bulk copies
 * done by memmove.
 */
using System;
using System.Runtime.InteropServices;
using Ixbemex;
using std;

internal partial class Module1
{
    /// <summary>
    /// Writes a single byte at offset -102 from self; the flags at -101 through -97 sit in the
    /// adjacent bytes, one byte each, so the setters below never touch a neighbour.
    /// </summary>
    internal static unsafe void SetSmartPan(ObjWinImpl* self, [MarshalAs(UnmanagedType.U1)] bool bSmartPan) 
    {
        *(bool*)((long)self - 102) = bSmartPan;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetRestrictScrolling(ObjWinImpl* self) 
    {
        // Any nonzero byte reads as true, not only 1; the matching setter writes through a bool
        // pointer, so it stores one byte.
        return 0 != *((byte*)self - 101);
    }

    internal static unsafe void SetRestrictScrolling(ObjWinImpl* self, [MarshalAs(UnmanagedType.U1)] bool bRestrictScrolling) 
    {
        *(bool*)((long)self - 101) = bRestrictScrolling;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetPrintExport(ObjWinImpl* self) 
    {
        return 0 != *((byte*)self - 100);
    }

    internal static unsafe void SetPrintExport(ObjWinImpl* self, [MarshalAs(UnmanagedType.U1)] bool bPrintExport) 
    {
        *(bool*)((long)self - 100) = bPrintExport;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetPrint(ObjWinImpl* self) 
    {
        return 0 != *((byte*)self - 99);
    }

    internal static unsafe void SetPrint(ObjWinImpl* self, [MarshalAs(UnmanagedType.U1)] bool bPrint) 
    {
        *(bool*)((long)self - 99) = bPrint;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetDrawSelections(ObjWinImpl* self) 
    {
        return 0 != *((byte*)self - 98);
    }

    internal static unsafe void SetDrawSelections(ObjWinImpl* self, [MarshalAs(UnmanagedType.U1)] bool bDrawSelections) 
    {
        *(bool*)((long)self - 98) = bDrawSelections;
    }

    /// <summary>
    /// The mode byte lives at a positive offset (140), unlike the boolean flags, which sit below
    /// self.
    /// </summary>
    internal static unsafe byte GetMode(ObjWinImpl* self) 
    {
        return *((byte*)self + 140);
    }

    /// <summary>
    /// Returns the value just stored, so a caller can chain the assignment.
    /// </summary>
    internal static unsafe byte SetMode(ObjWinImpl* self, byte uchNewMode) 
    {
        *((byte*)self + 140) = uchNewMode;
        return uchNewMode;
    }

    /// <summary>
    /// Returns the pointer stored at offset -228 as is; nothing here checks it for null.
    /// </summary>
    internal static unsafe CSYS* GetCoordSys(ObjWinImpl* self) 
    {
        return *(CSYS**)((long)self - 228);
    }

    internal static unsafe GeoObject* GetGeoObject(ObjWinImpl* self) 
    {
        return *(GeoObject**)((long)self - 80);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetObjWinOption(ObjWinImpl* self) 
    {
        return 0 != *((byte*)self - 97);
    }

    internal static unsafe void SetObjWinOption(ObjWinImpl* self, [MarshalAs(UnmanagedType.U1)] bool bNewVal) 
    {
        *(bool*)((long)self - 97) = bNewVal;
    }

    internal static unsafe ClipRange* GetClipRange(ObjWinImpl* self) 
    {
        return *(ClipRange**)((long)self - 92);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetLayoutXform(ObjWinImpl* self, CXFORM** ppLayoutXform) 
    {
        return true;
    }

    internal static unsafe void OffsetWindow(ObjWinImpl* self, MIWindow* win, int xOffset, int yOffset, int xDisplacement, int yDisplacement, [MarshalAs(UnmanagedType.U1)] bool bInvalidate) 
    {
    }

    internal static unsafe MIWindow* GetWindow(ObjWinImpl* self) 
    {
        return *(MIWindow**)((long)self - 48);
    }

    internal static unsafe void SetWindowClientOffset(ViewDocImpl* self, MIWindow* win, int ClientOffsetX, int ClientOffsetY) 
    {
        // The two calls reach different bases from the same self, 128 and 380 bytes back, and run
        // in this order: the offset goes to cwb first, then cvh gets the window with three false
        // flags.
        cwb((ObjWinImpl*)((long)self - 128), win, ClientOffsetX, ClientOffsetY);
        cvh((ViewDocImpl*)((long)self - 380), win, false, false, false);
    }

    internal static unsafe void SetClientOffset(ViewDocImpl* self, int ClientOffsetX, int ClientOffsetY) 
    {
        // Uses the same 380-byte step back as SetWindowClientOffset, so both methods pass cvh and
        // cvi the same base address.
        cvi((ViewDocImpl*)((long)self - 380), ClientOffsetX, ClientOffsetY);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDrawable(ViewDocImpl* self) 
    {
        return true;
    }

    internal static unsafe ObjWinCallback* GetCallback(ViewDocImpl* self) 
    {
        return *(ObjWinCallback**)((long)self + 228);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetViewDocOption(ViewDocImpl* self) 
    {
        return 0 != *((byte*)self - 26);
    }

    internal static unsafe void SetViewDocOption(ViewDocImpl* self, [MarshalAs(UnmanagedType.U1)] bool bNewValue) 
    {
        *(bool*)((long)self - 26) = bNewValue;
    }

    internal static unsafe void OnAttachWindow(ViewDocImpl* self, MIWindow* win) 
    {
    }

    internal static unsafe void OnDetachWindow(ViewDocImpl* self, MIWindow* win) 
    {
    }

    internal static unsafe void OnWindowMessage(ViewDocImpl* self, MIWindow* win, int message) 
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetViewDocState(ViewDocImpl* self) 
    {
        // Like the flag getters above, any nonzero byte at offset 344 counts as true.
        return 0 != *((byte*)self + 344);
    }

    internal static unsafe void OnDrawRect(ViewDocImpl* self, MIWindow* win, DRECT* rect, int flags) 
    {
    }

    internal static unsafe void OnWindowUpdate(ViewDocImpl* self, MIWindow* win) 
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasSelection(ViewDocImpl* self) 
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetSelectionRect(ViewDocImpl* self, LRECT* rect) 
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetSelectedObject(ViewDocImpl* self, GeoObject** geoObject) 
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSelectable(ViewDocImpl* self) 
    {
        return false;
    }

    internal static unsafe void ClearSelection(ViewDocImpl* self) 
    {
    }

    internal static unsafe CXFORM* GetXform(ViewDocImpl* self) 
    {
        // Returns the CXFORM pointer held at offset 336; the double getters below read the
        // neighbouring slots at 280, 288, 296 and 328.
        return *(CXFORM**)((long)self + 336);
    }

    internal static unsafe double GetViewParam296(ViewDocImpl* self) 
    {
        return *(double*)((long)self + 296);
    }

    internal static unsafe double GetViewParam288(ViewDocImpl* self) 
    {
        return *(double*)((long)self + 288);
    }

    internal static unsafe double GetViewParam280(ViewDocImpl* self) 
    {
        return *(double*)((long)self + 280);
    }

    internal static unsafe double GetViewParam328(ViewDocImpl* self) 
    {
        return *(double*)((long)self + 328);
    }

    internal static unsafe void OnSubjectNotify(ViewDocImpl* self, MISubject* subject, _GUID* id) 
    {
    }

    internal static unsafe void* DestroyMapAttribution(MapAttribution* self, uint flags) 
    {
        // atu runs on the object first; only then is the storage handled, so the object is
        // finished before its memory goes.
        atu(self);
        // Only bit 0 of flags decides whether the 36 bytes are passed to delete; flags 0 leaves
        // the memory in place, flags 1 or 3 releases it, and the other bits are ignored.
        if (1 == (flags & 1)) {
            delete(self, 36);
        }
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EnsureMapAttribution(TileServerViewDocImpl* self) 
    {
        bool created = false;
        // Creates the attribution only when the slot at offset 364 reads as zero, so repeated
        // calls keep the first object and return false.
        if (*(int*)((long)self + 364) == 0) {
            MapAttribution* memory = (MapAttribution*)@new(36u);
            MapAttribution* attribution;
            bool constructed = false;
            try {
                // A null result from @new skips construction and stores null, yet still counts as
                // constructed and so as created.
                if (memory != null) {
                    attribution = att(memory);
                } else {
                    attribution = null;
                }
                constructed = true;
            }
            finally
            {
                // If att throws, constructed is still false, so the finally block returns the 36
                // bytes to delete before the exception leaves; on success the memory is kept and
                // handed to the slot.
                if (!constructed) {
                    delete(memory, 36);
                }
            }
            *(MapAttribution**)((long)self + 364) = attribution;
            // True means this call stored a new pointer; false means the slot already held one.
            created = true;
        }
        return created;
    }

    internal static double abs(double _Xx)
    {
        return Math.Abs(_Xx);
    }

    internal static unsafe void CopyRect(DRECT* pDest, DRECT* pSrc)
    {
        cxe(pDest, pSrc);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRectValid(DRECT* pRect)
    {
        return csp(pRect);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RectsIntersect(DRECT* pRect1, DRECT* pRect2)
    {
        return cxb(pRect1, pRect2);
    }

    internal static unsafe void GetRectCenter(DRECT* pRect, DPNT* pPnt)
    {
        cxc(pRect, pPnt);
    }

    internal static unsafe void GetRectSize(DRECT* pRect, double* pWidth, double* pHeight)
    {
        cxd(pRect, pWidth, pHeight);
    }

    internal static unsafe TileServerDrawTile* InitDrawTile(TileServerDrawTile* self)
    {
        *(int*)((long)self + 520) = 0;
        *(int*)((long)self + 524) = 0;
        *(int*)((long)self + 528) = 0;
        *(short*)self = 0;
        return self;
    }

    internal static unsafe void SetLevel(TileViewLayerImpl* self, int level)
    {
        *(int*)((long)self + 124) = level;
    }

    internal static void InitLog2()
    {
        // Stores ln 2 in apf, the divisor Log2Abs uses to turn natural logarithms into base-2
        // values.
        apf = Math.Log(2.0);
    }

    internal static double SnapToInteger(double value, double tolerance)
    {
        double result;
        // Tries the integer below first, then the one above; a value is snapped only when it lies
        // strictly within tolerance of one of them.
        double rounded = Math.Floor(value);
        // Example with tolerance 1e-6: 2.9999999 is 0.9999999 from floor 2, so the ceiling 3 is
        // tried next; it is 1e-7 away, so the result is 3. For 2.5 with tolerance 0.1, neither
        // neighbour is close, so 2.5 comes back unchanged.
        if (Math.Abs(value - rounded) < tolerance) {
            result = rounded;
        } else {
            rounded = Math.Ceiling(value);
            if (Math.Abs(value - rounded) < tolerance) {
                result = rounded;
            } else {
                result = value;
            }
        }
        return result;
    }

    internal static unsafe TileType GetTileType(TileViewLayerImpl* self)
    {
        return *(TileType*)((long)self + 220);
    }

    internal static unsafe int Clamp(TileViewLayerImpl* self, int value, int bound1, int bound2)
    {
        int result;
        // The bounds are sorted first, so Clamp(v, 10, 0) and Clamp(v, 0, 10) give the same
        // result; self is not read.
        int lower = ((bound1 < bound2) ? bound1 : bound2);
        int upper = ((bound1 > bound2) ? bound1 : bound2);
        // Raises value to the lower bound, then caps it at the upper bound: with bounds 0 and 10,
        // -3 gives 0, 5 gives 5 and 12 gives 10.
        int atLeastLower = ((lower > value) ? lower : value);
        if (upper >= atLeastLower) {
            result = atLeastLower;
        } else {
            result = upper;
        }
        return result;
    }

    internal static unsafe double Log2Abs(TileViewLayerImpl* self, double dValue)
    {
        // The absolute value makes zooming in and out give the same positive step count: 4 and
        // 0.25 both give 2, and 1 gives 0. An input of 0 gives infinity and a negative input gives
        // NaN, since Math.Log returns those.
        return Math.Abs(Math.Log(dValue)) / apf;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetTileSize(TileViewLayerImpl* self, int lSizeX, int lSizeY)
    {
        bool result;
        // Both sizes must be positive or nothing is written and false is returned, so a rejected
        // call leaves the old width and height in place for PixelToTile and GetPixelSize.
        if (lSizeX > 0 && lSizeY > 0) {
            *(int*)((long)self + 100) = lSizeX;
            *((int*)self + 26) = lSizeY;
            result = true;
        } else {
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetMaxLevel(TileViewLayerImpl* self, int MaxLevel)
    {
        bool result;
        // Zero or negative maximum levels are refused, leaving the previous value at offset 96.
        if (MaxLevel > 0) {
            *(int*)((long)self + 96) = MaxLevel;
            result = true;
        } else {
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetStartTileNum(TileViewLayerImpl* self, int lStartTileNum)
    {
        *((int*)self + 27) = lStartTileNum;
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetMinLevel(TileViewLayerImpl* self, int lMinLevel)
    {
        *((int*)self + 28) = lMinLevel;
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetLayerInfo(TileViewLayerImpl* self, char* strBuf)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetBottomLeftOrigin(TileViewLayerImpl* self, [MarshalAs(UnmanagedType.U1)] bool isBottomLeft)
    {
        *(bool*)((long)self + 296) = isBottomLeft;
        return true;
    }

    internal static unsafe void PixelToTile(TileViewLayerImpl* self, LPNT* pPixel, LPNT* pTile)
    {
        *(int*)pTile = (int)Math.Floor((double)(*(int*)pPixel) / (double)(*(int*)((long)self + 100)));
        *(int*)((long)pTile + 4L) = (int)Math.Floor((double)(*(int*)((long)pPixel + 4L)) / (double)(*((int*)self + 26)));
    }

    internal static unsafe void PixelToTile(TileViewLayerImpl* self, DPNT* pPixel, LPNT* pTile)
    {
        *(int*)pTile = (int)Math.Floor(*(double*)pPixel / *(int*)((long)self + 100));
        *(int*)((long)pTile + 4L) = (int)Math.Floor(*(double*)((long)pPixel + 8L) / *((int*)self + 26));
    }

    internal static unsafe void GetTileCount(TileViewLayerImpl* self, int Level, LPNT* pSize)
    {
        int count;
        // Reads the same slot at offset 220 as GetTileType. Type 2 skips both branches and returns
        // whatever counts are already cached at int indexes 56 and 57.
        int tileType = *(int*)((long)self + 220);
        if (2 != tileType)
        {
            if (tileType == 3)
            {
                *((int*)self + 56) = (int)Math.Floor(*(double*)((long)self + 288)) - (int)Math.Floor(*(double*)((long)self + 272)) + 1;
                *((int*)self + 57) = (int)Math.Floor(*(double*)((long)self + 280)) - (int)Math.Floor(*(double*)((long)self + 264)) + 1;
            }
            else
            {
                // Every other type uses a square grid of 2^Level tiles per side: level 3 gives 8
                // by 8. A negative level makes Math.Pow return a fraction, which the cast turns
                // into 0.
                count = (int)Math.Pow(2.0, (double)Level);
                *((int*)self + 57) = count;
                *((int*)self + 56) = count;
            }
        }
        *(int*)pSize = *((int*)self + 57);
        *((int*)pSize + 1) = *((int*)self + 56);
    }

    internal static unsafe void GetPixelSize(TileViewLayerImpl* self, int Level, LPNT* pSize)
    {
        // GetTileCount fills pSize and the cache first; the tile counts in pSize are then scaled
        // in place.
        GetTileCount(self, Level, pSize);
        *(int*)pSize = *(int*)((long)self + 100) * *(int*)pSize - 1;
        *((int*)pSize + 1) = *((int*)self + 26) * *((int*)pSize + 1) - 1;
    }

    internal static unsafe DPNT* PointAt(qv* self, uint _Pos)
    {
        // Each DPNT takes 16 bytes, so position 2 is 32 bytes past begin; the position is not
        // checked against PointCount.
        return (DPNT*)(*(int*)self + (int)(_Pos * 16u));
    }

    internal static unsafe uint PointCount(qv* self)
    {
        // The count is (last - begin) / 16: for example, begin 0x1000 and last 0x1030 are 48 bytes
        // apart, which is 3 points.
        return (uint)(*(int*)((long)self + 4) - *(int*)self >> 4);
    }

    internal static unsafe void PushBackPoint(qv* self, DPNT* _Val)
    {
        cna(self, _Val);
    }

    internal static unsafe void ClearPoints(qv* self)
    {
        // Clearing goes through TidyPoints, so the storage is passed on and capacity drops to zero
        // along with the count.
        TidyPoints(self);
    }

    internal static unsafe qv* InitPointVector(qv* self)
    {
        *(int*)self = 0;
        *(int*)((long)self + 4) = 0;
        *(int*)((long)self + 8) = 0;
        return self;
    }

    internal static unsafe double* DoubleAt(qw* self, uint _Pos)
    {
        // Doubles take 8 bytes each, so position 3 is 24 bytes past begin; the position is not
        // bounds-checked.
        return (double*)(*(int*)self + (int)(_Pos * 8u));
    }

    internal static unsafe uint DoubleCount(qw* self)
    {
        // Shifting by 3 divides the byte span by 8, the size of a double.
        return (uint)(*(int*)((long)self + 4) - *(int*)self >> 3);
    }

    internal static unsafe void PushBackDouble(qw* self, double* _Val)
    {
        cng(self, _Val);
    }

    internal static unsafe void ClearDoubles(qw* self)
    {
        TidyDoubles(self);
    }

    internal static unsafe qw* InitDoubleVector(qw* self)
    {
        *(int*)self = 0;
        *(int*)((long)self + 4) = 0;
        *(int*)((long)self + 8) = 0;
        return self;
    }

    internal static unsafe DPNT** GetPointLast(qx* self)
    {
        // The three qx accessors return the addresses of the begin word (offset 0), last word
        // (offset 4) and end word (offset 8), so callers can overwrite them in place.
        return (DPNT**)((long)self + 4);
    }

    internal static unsafe DPNT** GetPointLastConst(qx* self)
    {
        return (DPNT**)((long)self + 4);
    }

    internal static unsafe DPNT** GetPointFirst(qx* self)
    {
        return (DPNT**)self;
    }

    internal static unsafe DPNT** GetPointFirstConst(qx* self)
    {
        return (DPNT**)self;
    }

    internal static unsafe qy* GetPointAllocator(qx* self)
    {
        return (qy*)self;
    }

    internal static unsafe qx* InitPointValues(qx* self)
    {
        *(int*)self = 0;
        *(int*)((long)self + 4) = 0;
        *(int*)((long)self + 8) = 0;
        return self;
    }

    internal static unsafe void TidyPoints(qv* self)
    {
        // A zero begin word means no storage, and the call does nothing.
        uint first = (uint)(*(int*)self);
        if (0 != first)
        {
            // The block goes to arw, the same call DeallocatePoints uses, with the capacity in
            // elements, (end - begin) / 16, not the size; all three words are then zeroed so the
            // array is empty.
            arw((void*)first, (uint)((int)((uint)(*(int*)((long)self + 8)) - first) >> 4), 16);
            *(int*)self = 0;
            *(int*)((long)self + 4) = 0;
            *(int*)((long)self + 8) = 0;
        }
    }

    internal static unsafe void ReallocPoints(qv* self, DPNT* _Newvec, uint _Newsize, uint _Newcapacity)
    {
        // The old block goes to arw before the words are rewritten, so the caller must already
        // have moved the elements into _Newvec.
        uint first = (uint)(*(int*)self);
        if (0 != first)
        {
            arw((void*)first, (uint)((int)((uint)(*(int*)((long)self + 8)) - first) >> 4), 16);
        }
        *(int*)self = (int)_Newvec;
        *(int*)((long)self + 4) = (int)(_Newsize * 16 + (long)_Newvec);
        *(int*)((long)self + 8) = (int)(_Newcapacity * 16 + (long)_Newvec);
    }

    internal static unsafe uint CalculatePointGrowth(qv* self, uint _Newsize)
    {
        uint capacity = (uint)(*(int*)((long)self + 8) - *(int*)self >> 4);
        uint grown;
        // Growth adds half the current capacity: capacity 10 becomes 15, and a request for 20 gets
        // 20 because 15 falls short. Capacity 0 grows to 0, so the request itself is returned.
        uint half = capacity >> 1;
        // The check keeps capacity plus half from going past PointMaxSize; when it would, the
        // requested size is returned unchanged.
        if (capacity <= 268435455 - half)
        {
            grown = half + capacity;
            uint result;
            if (grown >= _Newsize) {
                result = grown;
            } else {
                result = _Newsize;
            }
            return result;
        }
        return _Newsize;
    }

    internal static unsafe void MovePoints(qv* self, DPNT* _First, DPNT* _Last, DPNT* _Dest)
    {
        // memmove handles overlapping source and destination, so elements can shift within one
        // block; the byte count is last minus first.
        memmove(_Dest, _First, (uint)(int)((long)_Last - (long)_First));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasPointCapacity(qv* self)
    {
        int result;
        // Room for one more point means last and end differ; when they are equal, adding a point
        // needs a larger block.
        if (*(int*)((long)self + 8) == *(int*)((long)self + 4)) {
            result = 0;
        } else {
            result = 1;
        }
        return 0 != (byte)result;
    }

    internal static unsafe uint PointMaxSize(qv* self)
    {
        // 268435455 points of 16 bytes come to 4294967280 bytes, just under 2^32.
        return 268435455;
    }

    internal static unsafe DPNT* AllocatePoints(qy* self, uint _Count)
    {
        // Uses arv with the element size of 16, the counterpart of arw in DeallocatePoints.
        return (DPNT*)arv(_Count, 16u, true);
    }

    internal static unsafe void DeallocatePoints(qy* self, DPNT* _Ptr, uint _Count)
    {
        arw(_Ptr, _Count, 16);
    }

    internal static unsafe double** GetDoubleLast(qz* self)
    {
        return (double**)((long)self + 4);
    }

    internal static unsafe double** GetDoubleLastConst(qz* self)
    {
        return (double**)((long)self + 4);
    }

    internal static unsafe double** GetDoubleFirst(qz* self)
    {
        return (double**)self;
    }

    internal static unsafe double** GetDoubleFirstConst(qz* self)
    {
        return (double**)self;
    }

    internal static unsafe ra* GetDoubleAllocator(qz* self)
    {
        return (ra*)self;
    }

    internal static unsafe qz* InitDoubleValues(qz* self)
    {
        *(int*)self = 0;
        *(int*)((long)self + 4) = 0;
        *(int*)((long)self + 8) = 0;
        return self;
    }

    internal static unsafe void TidyDoubles(qw* self)
    {
        uint first = (uint)(*(int*)self);
        if (0 != first)
        {
            // Same as TidyPoints, but the capacity is counted in 8-byte doubles.
            arw((void*)first, (uint)((int)((uint)(*(int*)((long)self + 8)) - first) >> 3), 8);
            *(int*)self = 0;
            *(int*)((long)self + 4) = 0;
            *(int*)((long)self + 8) = 0;
        }
    }

    internal static unsafe void ReallocDoubles(qw* self, double* _Newvec, uint _Newsize, uint _Newcapacity)
    {
        uint first = (uint)(*(int*)self);
        if (0 != first)
        {
            // The old block is passed to arw with its capacity in doubles before the words are
            // pointed at _Newvec.
            arw((void*)first, (uint)((int)((uint)(*(int*)((long)self + 8)) - first) >> 3), 8);
        }
        *(int*)self = (int)_Newvec;
        *(int*)((long)self + 4) = (int)(_Newsize * 8 + (long)_Newvec);
        *(int*)((long)self + 8) = (int)(_Newcapacity * 8 + (long)_Newvec);
    }

    internal static unsafe uint CalculateDoubleGrowth(qw* self, uint _Newsize)
    {
        uint capacity = (uint)(*(int*)((long)self + 8) - *(int*)self >> 3);
        uint grown;
        // Same 1.5x rule as CalculatePointGrowth, capped at DoubleMaxSize: capacity 8 grows to 12
        // unless more is requested.
        uint half = capacity >> 1;
        if (capacity <= 536870911 - half)
        {
            grown = half + capacity;
            uint result;
            if (grown >= _Newsize) {
                result = grown;
            } else {
                result = _Newsize;
            }
            return result;
        }
        return _Newsize;
    }

    internal static unsafe void MoveDoubles(qw* self, double* _First, double* _Last, double* _Dest)
    {
        memmove(_Dest, _First, (uint)(int)((long)_Last - (long)_First));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasDoubleCapacity(qw* self)
    {
        int result;
        if (*(int*)((long)self + 8) == *(int*)((long)self + 4)) {
            result = 0;
        } else {
            result = 1;
        }
        return 0 != (byte)result;
    }

    internal static unsafe uint DoubleMaxSize(qw* self)
    {
        // 536870911 doubles of 8 bytes come to 4294967288 bytes, just under 2^32.
        return 536870911;
    }

    internal static unsafe double* AllocateDoubles(ra* self, uint _Count)
    {
        // Allocates through arv with an element size of 8; DeallocateDoubles returns the block
        // through arw with the same size.
        return (double*)arv(_Count, 8u, true);
    }

    internal static unsafe void DeallocateDoubles(ra* self, double* _Ptr, uint _Count)
    {
        arw(_Ptr, _Count, 8);
    }

    internal static unsafe qy* GetPointPairFirst(rb* self)
    {
        return (qy*)self;
    }

    internal static unsafe uint PointAllocatorMaxSize(qy* allocator)
    {
        return 268435455;
    }

    internal static unsafe DPNT** GetPointEnd(qx* self)
    {
        // The end word at offset 8 marks the end of the capacity; the last word at offset 4 marks
        // the end of the stored elements.
        return (DPNT**)((long)self + 8);
    }

    internal static unsafe DPNT** GetPointEndConst(qx* self)
    {
        return (DPNT**)((long)self + 8);
    }

    internal static unsafe rd* GetPointVectorData(qx* self)
    {
        return (rd*)self;
    }

    internal static unsafe rd* GetPointVectorDataConst(qx* self)
    {
        return (rd*)self;
    }

    internal static unsafe qy* GetPointAllocatorConst(qx* self)
    {
        return (qy*)self;
    }

    internal static unsafe void OrphanPointIterators(qx* self)
    {
    }

    internal static unsafe void DestroyPoints(qv* self, DPNT* _First, DPNT* _Last)
    {
    }

    internal static unsafe void MovePointsTrivial(qv* self, DPNT* _First, DPNT* _Last, DPNT* _Dest, bi tag)
    {
        memmove(_Dest, _First, (uint)(int)((long)_Last - (long)_First));
    }

    internal static unsafe uint PointCapacity(qv* self)
    {
        return (uint)(*(int*)((long)self + 8) - *(int*)self >> 4);
    }

    internal static unsafe ra* GetDoublePairFirst(re* self)
    {
        return (ra*)self;
    }

    internal static unsafe uint DoubleAllocatorMaxSize(ra* allocator)
    {
        return 536870911;
    }

    internal static unsafe double** GetDoubleEnd(qz* self)
    {
        return (double**)((long)self + 8);
    }

    internal static unsafe double** GetDoubleEndConst(qz* self)
    {
        return (double**)((long)self + 8);
    }

    internal static unsafe rg* GetDoubleVectorData(qz* self)
    {
        return (rg*)self;
    }

    internal static unsafe rg* GetDoubleVectorDataConst(qz* self)
    {
        return (rg*)self;
    }

    internal static unsafe ra* GetDoubleAllocatorConst(qz* self)
    {
        return (ra*)self;
    }

    internal static unsafe void OrphanDoubleIterators(qz* self)
    {
    }

    internal static unsafe void DestroyDoubles(qw* self, double* _First, double* _Last)
    {
    }

    internal static unsafe void MoveDoublesTrivial(qw* self, double* _First, double* _Last, double* _Dest, bi tag)
    {
        memmove(_Dest, _First, (uint)(int)((long)_Last - (long)_First));
    }

    internal static unsafe uint DoubleCapacity(qw* self)
    {
        return (uint)(*(int*)((long)self + 8) - *(int*)self >> 3);
    }

    internal static unsafe rd* GetPointPairSecond(rb* self)
    {
        return (rd*)self;
    }

    internal static unsafe rd* GetPointPairSecondConst(rb* self)
    {
        return (rd*)self;
    }

    internal static unsafe qy* GetPointPairFirstConst(rb* self)
    {
        return (qy*)self;
    }

    internal static unsafe rg* GetDoublePairSecond(re* self)
    {
        return (rg*)self;
    }

    internal static unsafe rg* GetDoublePairSecondConst(re* self)
    {
        return (rg*)self;
    }

    internal static unsafe ra* GetDoublePairFirstConst(re* self)
    {
        return (ra*)self;
    }

    internal static double PowInt(double _Left, int _Right)
    {
        // The integer exponent is widened to double, so negative exponents work: PowInt(2, -1) is
        // 0.5.
        return Math.Pow(_Left, (double)_Right);
    }

    internal static unsafe DPNT* ForwardPoint(DPNT* _Arg)
    {
        return _Arg;
    }

    internal static unsafe DPNT* MovePoint(DPNT* _Arg)
    {
        return _Arg;
    }

    internal static unsafe DPNT* UnfancyPoint(DPNT* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyPoint(qy* allocator, DPNT* _Ptr)
    {
    }

    internal static unsafe double* ForwardDouble(double* _Arg)
    {
        return _Arg;
    }

    internal static unsafe double* UnfancyDouble(double* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void ConstructDouble(ra* allocator, double* _Ptr, double* value)
    {
        *_Ptr = *value;
    }

    internal static unsafe void DestroyDouble(ra* allocator, double* _Ptr)
    {
    }

    internal static unsafe rb* InitPointPair(rb* self, _Zero_then_variadic_args_t tag)
    {
        *(int*)self = 0;
        *(int*)((long)self + 4) = 0;
        *(int*)((long)self + 8) = 0;
        return self;
    }

    internal static unsafe re* InitDoublePair(re* self, _Zero_then_variadic_args_t tag)
    {
        *(int*)self = 0;
        *(int*)((long)self + 4) = 0;
        *(int*)((long)self + 8) = 0;
        return self;
    }

    internal static unsafe void DestroyPointRange(DPNT* _First, DPNT* _Last, qy* _Al)
    {
    }

    internal static unsafe DPNT* UninitializedMovePoints(DPNT* _First, DPNT* _Last, DPNT* _Dest, qy* _Al)
    {
        // The byte span is copied as is, and the result points just past the last byte written,
        // where the next element would go.
        uint size = (uint)(int)((long)_Last - (long)_First);
        memmove(_Dest, _First, size);
        return (DPNT*)((int)size + (long)_Dest);
    }

    internal static unsafe void DestroyDoubleRange(double* _First, double* _Last, ra* _Al)
    {
    }

    internal static unsafe double* UninitializedMoveDoubles(double* _First, double* _Last, double* _Dest, ra* _Al)
    {
        uint size = (uint)(int)((long)_Last - (long)_First);
        memmove(_Dest, _First, size);
        return (double*)((int)size + (long)_Dest);
    }

    internal static unsafe rd* InitPointVectorData(rd* self)
    {
        *(int*)self = 0;
        *(int*)((long)self + 4) = 0;
        *(int*)((long)self + 8) = 0;
        return self;
    }

    internal static unsafe void OrphanPointRange(qv* self, DPNT* first, DPNT* last)
    {
    }

    internal static unsafe qy* ConstructPointAllocator(qy* self)
    {
        return self;
    }

    internal static unsafe rg* InitDoubleVectorData(rg* self)
    {
        *(int*)self = 0;
        *(int*)((long)self + 4) = 0;
        *(int*)((long)self + 8) = 0;
        return self;
    }

    internal static unsafe void OrphanDoubleRange(qw* self, double* first, double* last)
    {
    }

    internal static unsafe ra* ConstructDoubleAllocator(ra* self)
    {
        return self;
    }

    internal static unsafe void DestroyPointRangeTrivial(DPNT* first, DPNT* last, qy* allocator, bi tag)
    {
    }

    internal static unsafe DPNT* UnwrapPoint(DPNT* _Src)
    {
        return _Src;
    }

    internal static unsafe _Really_trivial_ptr_iterator_tag* GetPointIteratorCategory(_Really_trivial_ptr_iterator_tag* self, DPNT** first, DPNT** last)
    {
        return self;
    }

    internal static unsafe DPNT* UninitializedMovePointsTrivial(DPNT* _First, DPNT* _Last, DPNT* _Dest, qy* allocator, _Really_trivial_ptr_iterator_tag category, bi tag)
    {
        uint size = (uint)(int)((long)_Last - (long)_First);
        memmove(_Dest, _First, size);
        return (DPNT*)((int)size + (long)_Dest);
    }

    internal static unsafe DPNT** SeekPoint(DPNT** _Dest, DPNT* _Src)
    {
        *(int*)_Dest = (int)_Src;
        return _Dest;
    }

    internal static unsafe void DestroyDoubleRangeTrivial(double* first, double* last, ra* allocator, bi tag)
    {
    }

    internal static unsafe double* UnwrapDouble(double* _Src)
    {
        return _Src;
    }

    internal static unsafe _Really_trivial_ptr_iterator_tag* GetDoubleIteratorCategory(_Really_trivial_ptr_iterator_tag* self, double** first, double** last)
    {
        return self;
    }

    internal static unsafe double* UninitializedMoveDoublesTrivial(double* _First, double* _Last, double* _Dest, ra* allocator, _Really_trivial_ptr_iterator_tag category, bi tag)
    {
        uint size = (uint)(int)((long)_Last - (long)_First);
        memmove(_Dest, _First, size);
        return (double*)((int)size + (long)_Dest);
    }

    internal static unsafe double** SeekDouble(double** _Dest, double* _Src)
    {
        *(int*)_Dest = (int)_Src;
        return _Dest;
    }

    internal static unsafe DPNT* CopyPoints(DPNT* _First, DPNT* _Last, DPNT* _Dest)
    {
        // Returns the destination end, dest plus (last - first) bytes: copying 3 points to dest
        // returns dest plus 48 bytes.
        uint size = (uint)(int)((long)_Last - (long)_First);
        memmove(_Dest, _First, size);
        return (DPNT*)((int)size + (long)_Dest);
    }
}
