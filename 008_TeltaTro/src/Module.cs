internal partial class Module {
    /// <summary>
    /// Returns the text of a native exception object by reading its message holder, which sits 12
    /// bytes into the exception, and handing it to GetMessageHolderText; the holder is never
    /// copied, so the returned pointer is only usable while the exception object exists.
    /// </summary>
    public unsafe static sbyte* GetExceptionMessage(std.logic_error* error) {
        void* messageHolder = (void*)((nint)error + 12);
        return GetMessageHolderText((std.MessageHolder*)messageHolder);
    }

    /// <summary>
    /// Resolves the point style of the managed tool data behind a native pass-through object.
    /// Offset 4 of the pass-through holds a 32-bit GCHandle value that points back to the
    /// IAddToolData instance. GetLineStylePen, GetAreaStyleHandle and GetTextStyleHandle follow the
    /// same steps for their own styles.
    /// </summary>
    public unsafe static cSymbol* GetPointStyleSymbol(TeltaTro.ToolsWrapper.MIAddToolDataPassThrough* passThrough)
    {
        // The stored integer is widened to an IntPtr and turned back into a GCHandle. The handle
        // must still be allocated here, which means FreeToolDataHandle must not yet have run on
        // it.
        nint handleValue = new System.IntPtr(*(int*)((nint)passThrough + 4));
        System.Runtime.InteropServices.GCHandle toolDataHandle = (System.Runtime.InteropServices.GCHandle)handleValue;
        TeltaTro.StylesWrapper.ISymbol pntStyle = ((TeltaTro.ToolsWrapper.IAddToolData)toolDataHandle.Target).GetPntStyle();
        void* unManagedcSymbolInternal = pntStyle.GetUnManagedcSymbolInternal();
        // Keeps the ISymbol wrapper reachable until after its unmanaged pointer has been read, so
        // the collector cannot reclaim the wrapper while the raw pointer is being taken from it.
        System.GC.KeepAlive((object)pntStyle);
        return (cSymbol*)unManagedcSymbolInternal;
    }

    /// <summary>
    /// Same handle lookup as GetPointStyleSymbol, but it returns the native pen of the tool data's
    /// line style.
    /// </summary>
    public unsafe static NativePen* GetLineStylePen(TeltaTro.ToolsWrapper.MIAddToolDataPassThrough* passThrough)
    {
        nint handleValue = new System.IntPtr(*(int*)((nint)passThrough + 4));
        System.Runtime.InteropServices.GCHandle toolDataHandle = (System.Runtime.InteropServices.GCHandle)handleValue;
        TeltaTro.StylesWrapper.mPen lineStyle = ((TeltaTro.ToolsWrapper.IAddToolData)toolDataHandle.Target).GetLineStyle();
        void* unManagedcPenInternal = lineStyle.GetUnManagedcPenInternal();
        System.GC.KeepAlive((object)lineStyle);
        // The handle is read again from offset 4 so that the tool data object itself, and not only
        // the pen wrapper, stays reachable until the native pointer is ready to return.
        nint keepAliveValue = new System.IntPtr(*(int*)((nint)passThrough + 4));
        System.Runtime.InteropServices.GCHandle keepAliveHandle = (System.Runtime.InteropServices.GCHandle)keepAliveValue;
        System.GC.KeepAlive(keepAliveHandle.Target);
        return (NativePen*)unManagedcPenInternal;
    }

    /// <summary>
    /// Returns the native area style of the tool data. The tool data object and the area style
    /// wrapper are both kept alive past the point where the unmanaged pointer is read.
    /// </summary>
    public unsafe static cAreaStyle* GetAreaStyleHandle(TeltaTro.ToolsWrapper.MIAddToolDataPassThrough* passThrough)
    {
        nint handleValue = new System.IntPtr(*(int*)((nint)passThrough + 4));
        System.Runtime.InteropServices.GCHandle toolDataHandle = (System.Runtime.InteropServices.GCHandle)handleValue;
        TeltaTro.StylesWrapper.mAreaStyle areaStyle = ((TeltaTro.ToolsWrapper.IAddToolData)toolDataHandle.Target).GetAreaStyle();
        void* unManagedcAreaStyleInternal = areaStyle.GetUnManagedcAreaStyleInternal();
        nint keepAliveValue = new System.IntPtr(*(int*)((nint)passThrough + 4));
        System.Runtime.InteropServices.GCHandle keepAliveHandle = (System.Runtime.InteropServices.GCHandle)keepAliveValue;
        System.GC.KeepAlive(keepAliveHandle.Target);
        System.GC.KeepAlive((object)areaStyle);
        return (cAreaStyle*)unManagedcAreaStyleInternal;
    }

    /// <summary>
    /// Returns the native text style of the tool data, keeping the tool data and the mTextStyle
    /// wrapper alive in the same way as GetAreaStyleHandle.
    /// </summary>
    public unsafe static cTextStyle* GetTextStyleHandle(TeltaTro.ToolsWrapper.MIAddToolDataPassThrough* passThrough)
    {
        nint handleValue = new System.IntPtr(*(int*)((nint)passThrough + 4));
        System.Runtime.InteropServices.GCHandle toolDataHandle = (System.Runtime.InteropServices.GCHandle)handleValue;
        TeltaTro.StylesWrapper.mTextStyle textStyle = ((TeltaTro.ToolsWrapper.IAddToolData)toolDataHandle.Target).GetTextStyle();
        void* unManagedcTextStyleInternal = textStyle.GetUnManagedcTextStyleInternal();
        nint keepAliveValue = new System.IntPtr(*(int*)((nint)passThrough + 4));
        System.Runtime.InteropServices.GCHandle keepAliveHandle = (System.Runtime.InteropServices.GCHandle)keepAliveValue;
        System.GC.KeepAlive(keepAliveHandle.Target);
        System.GC.KeepAlive((object)textStyle);
        return (cTextStyle*)unManagedcTextStyleInternal;
    }

    /// <summary>
    /// Assignment between J holders does not touch memory: other is ignored and target is returned
    /// unchanged, so a chained assignment yields the left operand.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static std.JHolder* AssignJ(std.JHolder* target, std.JHolder* other)
    {
        return target;
    }

    /// <summary>
    /// Like AssignJ: nothing is copied from other, and target is returned unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static std.OHolder* AssignO(std.OHolder* target, std.OHolder* other)
    {
        return target;
    }

    /// <summary>
    /// Pins nothing, but roots the tool data object with a normal GCHandle. The handle value is
    /// stored as a 32-bit integer at offset 0 of the native slot. The object stays alive until
    /// FreeToolDataHandle runs on the same slot, so every allocate must be paired with exactly one
    /// free.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static ToolDataHandle* AllocateToolDataHandle(ToolDataHandle* handle, TeltaTro.ToolsWrapper.IAddToolData target)
    {
        System.Runtime.InteropServices.GCHandle gCHandle = System.Runtime.InteropServices.GCHandle.Alloc((object)target);
        *(int*)handle = ((System.IntPtr)gCHandle).ToInt32();
        return handle;
    }

    /// <summary>
    /// Releases the GCHandle held in the slot and then zeroes the slot. Converting a zero IntPtr
    /// back to a GCHandle throws InvalidOperationException, so GetToolData and a second free fail
    /// loudly on a freed slot instead of reading a stale handle.
    /// </summary>
    public unsafe static void FreeToolDataHandle(ToolDataHandle* handle)
    {
        nint handleValue = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)handleValue;
        gCHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// Returns the live tool data object held in the slot; the object is shared with the slot
    /// rather than copied.
    /// </summary>
    public unsafe static TeltaTro.ToolsWrapper.IAddToolData GetToolData(ToolDataHandle* handle)
    {
        nint handleValue = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)handleValue;
        return (TeltaTro.ToolsWrapper.IAddToolData)gCHandle.Target;
    }

    /// <summary>
    /// Does the same as GetToolData and returns the same object reference, not a duplicate.
    /// </summary>
    public unsafe static TeltaTro.ToolsWrapper.IAddToolData GetToolDataCopy(ToolDataHandle* handle)
    {
        nint handleValue = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)handleValue;
        return (TeltaTro.ToolsWrapper.IAddToolData)gCHandle.Target;
    }

    /// <summary>
    /// Hands the request straight to falloc_. Size, output pointer, pool choice and zero-fill flag
    /// are passed through unchanged, and the bool that falloc_ returns is passed back.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe static bool AllocateRaw(uint size, void** pPtr, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Pool, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool zeroMem)
    {
        return falloc_(size, pPtr, Pool, zeroMem);
    }

    /// <summary>
    /// Nothing is taken from other; target is returned as is.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static mtl.AeHolder* AssignAe(mtl.AeHolder* target, mtl.AeHolder* other)
    {
        return target;
    }

    /// <summary>
    /// A sentry counts as ok when the byte at offset 4 is nonzero. IsCmSentryReady, IsCjSentryValid
    /// and IsCkSentryActive read the same byte for their own sentry types.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe static bool IsClSentryOk(std.cl.sentry* sentry)
    {
        void* status = (void*)((nint)sentry + 4);
        return *(byte*)status != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe static bool IsCmSentryReady(std.cm.sentry* sentry)
    {
        void* status = (void*)((nint)sentry + 4);
        return *(byte*)status != 0;
    }

    /// <summary>
    /// Gets the character buffer of a string with a small-buffer layout. Capacity is at offset 24.
    /// When capacity is below 8, the characters are stored inline from offset 4; otherwise offset 4
    /// holds a 32-bit pointer to heap storage. For example, capacity 7 gives text+4 itself, and
    /// capacity 15 gives the pointer read from text+4.
    /// </summary>
    public unsafe static char* GetStringChars(std.StringBase* text)
    {
        uint capacity = *(uint*)((nint)text + 24);
        nint chars;
        if (8u > capacity)
        {
            chars = (nint)text + 4;
        }
        else
        {
            chars = *(int*)((nint)text + 4);
        }
        return (char*)chars;
    }

    /// <summary>
    /// Same small-buffer lookup as GetStringChars: inline at offset 4 when capacity is under 8,
    /// otherwise the pointer stored there.
    /// </summary>
    public unsafe static char* GetStringCharsAlt(std.StringBase* text)
    {
        uint capacity = *(uint*)((nint)text + 24);
        nint chars;
        if (8u > capacity)
        {
            chars = (nint)text + 4;
        }
        else
        {
            chars = *(int*)((nint)text + 4);
        }
        return (char*)chars;
    }

    /// <summary>
    /// The allocator argument is not used; the holder is returned unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static std.DtHolder* ConstructDtAllocator(std.DtHolder* holder, mtl.AllocatorRef* _Al)
    {
        return holder;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static mtl.AllocatorRef* GetAllocator(mtl.AllocatorRef* allocator)
    {
        return allocator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static mtl.AllocatorRef* AssignAllocator(mtl.AllocatorRef* allocator, mtl.AllocatorRef* other)
    {
        return allocator;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe static bool IsCjSentryValid(std.cj.sentry* sentry)
    {
        void* status = (void*)((nint)sentry + 4);
        return *(byte*)status != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe static bool IsCkSentryActive(std.ck.sentry* sentry)
    {
        void* status = (void*)((nint)sentry + 4);
        return *(byte*)status != 0;
    }

    /// <summary>
    /// The current length in characters is the 32-bit value at offset 20, next to the capacity at
    /// offset 24.
    /// </summary>
    public unsafe static uint GetStringLength(std.StringBase* text)
    {
        void* length = (void*)((nint)text + 20);
        return *(uint*)length;
    }

    /// <summary>
    /// Adjusts string storage for a requested size and returns whether that size is nonzero. Sizes
    /// above 2147483646, the value GetStringMaxSize reports, raise the length error first.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe static bool ResizeString(std.StringBase* text, uint _Newsize, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Trim)
    {
        if (2147483646u < _Newsize)
        {
            ThrowLengthError((std._String_base*)text);
        }
        // If the request is larger than the capacity, the storage grows through CopyString and the
        // current length (offset 20) is kept. For example, capacity 7, length 5 and request 20
        // calls CopyString(text, 20, 5).
        uint capacity = *(uint*)((nint)text + 24);
        if (capacity < _Newsize)
        {
            CopyString(text, _Newsize, *(uint*)((nint)text + 20));
        }
        else if (_Trim && _Newsize < 8u)
        {
            uint size = *(uint*)((nint)text + 20);
            uint keptSize;
            if (_Newsize < size)
            {
                keptSize = _Newsize;
            }
            else
            {
                keptSize = size;
            }
            TidyString(text, true, keptSize);
        }
        else if (_Newsize == 0u)
        {
            SetEndOfString(text, 0u);
        }
        return 0u < _Newsize;
    }

    /// <summary>
    /// Same buffer lookup as GetStringChars: inline when capacity is under 8, else the stored heap
    /// pointer.
    /// </summary>
    public unsafe static char* GetStringPointer(std.StringBase* text)
    {
        uint capacity = *(uint*)((nint)text + 24);
        nint chars;
        if (8u > capacity)
        {
            chars = (nint)text + 4;
        }
        else
        {
            chars = *(int*)((nint)text + 4);
        }
        return (char*)chars;
    }

    /// <summary>
    /// count is ignored; the block is released with delete no matter how many characters it held.
    /// </summary>
    public unsafe static void DeallocateChars(mtl.AllocatorRef* allocator, char* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Fixed upper limit on string length, matching the check in ResizeString; the text argument is
    /// not read.
    /// </summary>
    public unsafe static uint GetStringMaxSize(std.StringBase* text)
    {
        return 2147483646u;
    }

    /// <summary>
    /// Fixed limit reported by the allocator, one more than GetStringMaxSize; the allocator
    /// argument is not read.
    /// </summary>
    public unsafe static uint GetAllocatorMaxSize(mtl.AllocatorRef* allocator)
    {
        return 2147483647u;
    }

    /// <summary>
    /// Character allocation goes through falloc_ just like AllocateRaw; only the pointer type
    /// differs.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe static bool AllocateChars(uint size, char** pPtr, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Pool, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool zeroMem)
    {
        return falloc_(size, (void**)pPtr, Pool, zeroMem);
    }

    /// <summary>
    /// Runs the string's destructor and frees its memory only when bit 0 of flags is set; other
    /// bits are ignored. The original pointer is returned either way, even after it has been freed.
    /// </summary>
    public unsafe static void* DestroyString(mtl.@string* text, uint flags)
    {
        DestructMtlString(text);
        if ((flags & 1u) != 0u)
        {
            delete((void*)text);
        }
        return (void*)text;
    }

    /// <summary>
    /// Measures the null-terminated input with GetCStringLength and hands off to the three-argument
    /// AssignCString, whose result is returned.
    /// </summary>
    public unsafe static std.StringBase* AssignCString(std.StringBase* text, char* _Ptr)
    {
        return AssignCString(text, _Ptr, GetCStringLength(_Ptr));
    }

    /// <summary>
    /// Reports whether _Ptr falls inside the string's used characters, that is begin &lt;= _Ptr
    /// &lt; begin + length * 2, since each char is 2 bytes. begin comes from the same small-buffer
    /// rule as GetStringChars, with the threshold written as capacity &gt;= 8.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe static bool IsPointerInString(std.StringBase* text, char* _Ptr)
    {
        uint capacity = *(uint*)((nint)text + 24);
        std.StringBase* buffer = (std.StringBase*)((nint)text + 4);
        nint begin;
        if (8u <= capacity)
        {
            begin = *(int*)buffer;
        }
        else
        {
            begin = (nint)buffer;
        }
        if (!((nuint)_Ptr < (nuint)begin))
        {
            nint start;
            if (8u <= capacity)
            {
                start = *(int*)buffer;
            }
            else
            {
                start = (nint)buffer;
            }
            // For example, begin 0x2000 and length 3 give end 0x2006: 0x2004 is inside, while
            // 0x2006 and 0x1FFE are not. Unused capacity beyond the length never counts.
            nint end = *(int*)((nint)text + 20) * 2 + start;
            if (!((nuint)end <= (nuint)_Ptr))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same small-buffer lookup as GetStringChars, applied to an mtl string whose capacity and
    /// pointer fields sit at the same offsets.
    /// </summary>
    public unsafe static char* GetStringData(mtl.@string* text)
    {
        uint capacity = *(uint*)((nint)text + 24);
        nint chars;
        if (8u > capacity)
        {
            chars = (nint)text + 4;
        }
        else
        {
            chars = *(int*)((nint)text + 4);
        }
        return (char*)chars;
    }

    /// <summary>
    /// Subscription events are accepted and ignored; there is nothing to forward to managed code.
    /// </summary>
    public unsafe static void OnConnectionSubscribed(TeltaTro.DBMSWrapper.MIDAConnectionEventSink* sink, MISubject* pSubject, _GUID* guidEventSink)
    {
    }

    /// <summary>
    /// Forwards a connection failure to the managed engine, but only when an engine pointer is
    /// supplied. The managed mDBMSEngine is found through the 32-bit GCHandle value stored at
    /// offset 8 of the sink, and the event data pointer is passed on unchanged.
    /// </summary>
    public unsafe static void OnConnectionFailed(TeltaTro.DBMSWrapper.MIDAConnectionEventSink* sink, RDBEngine* pRDBEngine, MIConnectionEventData* pData)
    {
        if (pRDBEngine != null)
        {
            nint handleValue = new System.IntPtr(*(int*)((nint)sink + 8));
            System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)handleValue;
            ((TeltaTro.DBMSWrapper.mDBMSEngine)gCHandle.Target)._ConnectionFailed(pData);
        }
    }

    /// <summary>
    /// Same small-buffer lookup as GetStringChars.
    /// </summary>
    public unsafe static char* GetStringBuffer(std.StringBase* text)
    {
        uint capacity = *(uint*)((nint)text + 24);
        nint chars;
        if (8u > capacity)
        {
            chars = (nint)text + 4;
        }
        else
        {
            chars = *(int*)((nint)text + 4);
        }
        return (char*)chars;
    }

    /// <summary>
    /// A string is empty when the length at offset 20 is zero; capacity and buffer are not looked
    /// at.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe static bool IsStringEmpty(std.StringBase* text)
    {
        void* length = (void*)((nint)text + 20);
        return *(int*)length == 0;
    }

    /// <summary>
    /// Roots the managed engine with a GCHandle and stores its 32-bit value at offset 0 of the
    /// slot. The engine stays alive until FreeDbmsHandle runs.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static DbmsEngineHandle* AllocateDbmsHandle(DbmsEngineHandle* handle, TeltaTro.DBMSWrapper.mDBMSEngine target)
    {
        System.Runtime.InteropServices.GCHandle gCHandle = System.Runtime.InteropServices.GCHandle.Alloc((object)target);
        *(int*)handle = ((System.IntPtr)gCHandle).ToInt32();
        return handle;
    }

    /// <summary>
    /// Frees the engine's GCHandle and zeroes the slot, so any later read through the slot throws
    /// instead of resolving.
    /// </summary>
    public unsafe static void FreeDbmsHandle(DbmsEngineHandle* handle)
    {
        nint handleValue = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)handleValue;
        gCHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// Returns the engine object that the slot's handle refers to; the handle must not have been
    /// freed yet.
    /// </summary>
    public unsafe static TeltaTro.DBMSWrapper.mDBMSEngine GetDbmsEngine(DbmsEngineHandle* handle)
    {
        nint handleValue = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)handleValue;
        return (TeltaTro.DBMSWrapper.mDBMSEngine)gCHandle.Target;
    }

    /// <summary>
    /// True only for type values 10 and 24.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool IsTypeClassA(int Type)
    {
        switch (Type)
        {
            case 10:
            case 24:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// True only for type values 1 and 21.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool IsTypeClassB(int Type)
    {
        switch (Type)
        {
            case 1:
            case 21:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// True only for type value 16.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool IsTypeSixteen(int Type)
    {
        return Type == 16;
    }

    /// <summary>
    /// Combines the three single checks: true for 1, 10, 16, 21 and 24, false for anything else.
    /// For example, 21 fails the first switch, matches the second and returns true, while 5 fails
    /// all three and returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool IsTypeCombined(int Type)
    {
        bool isClassA;
        switch (Type)
        {
            case 10:
            case 24:
                isClassA = true;
                break;
            default:
                isClassA = false;
                break;
        }
        if (!isClassA)
        {
            bool isClassB;
            switch (Type)
            {
                case 1:
                case 21:
                    isClassB = true;
                    break;
                default:
                    isClassB = false;
                    break;
            }
            if (!isClassB && Type != 16)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The guard's critical section lives at offset 4. A Windows critical section belongs to the
    /// thread that enters it, so LeaveGuard must be called on the same thread, once for each
    /// EnterGuard.
    /// </summary>
    public unsafe static void EnterGuard(MIGuard* guard)
    {
        void* criticalSection = (void*)((nint)guard + 4);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)criticalSection);
    }

    /// <summary>
    /// Leaves the critical section at offset 4 of the guard; each call must match an earlier
    /// EnterGuard on this thread.
    /// </summary>
    public unsafe static void LeaveGuard(MIGuard* guard)
    {
        void* criticalSection = (void*)((nint)guard + 4);
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)criticalSection);
    }

    /// <summary>
    /// Scoped lock: stores the guard pointer at offset 0 of the scope object and then enters the
    /// guard's critical section. ReleaseUsingGuard later reads that stored pointer back, so the
    /// guard must outlive the scope object.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static UsingMIGuard* ConstructUsingGuard(UsingMIGuard* usingGuard, MIGuard* guard)
    {
        *(MIGuard**)usingGuard = guard;
        void* criticalSection = (void*)((nint)guard + 4);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)criticalSection);
        return usingGuard;
    }

    /// <summary>
    /// Leaves the critical section of the guard saved by ConstructUsingGuard; it must run exactly
    /// once per construction, on the constructing thread.
    /// </summary>
    public unsafe static void ReleaseUsingGuard(UsingMIGuard* usingGuard)
    {
        void* criticalSection = (void*)((nint)(*(MIGuard**)usingGuard) + 4);
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)criticalSection);
    }

    /// <summary>
    /// Answers every interface query with null, whatever the interface id.
    /// </summary>
    public unsafe static MIUnknown* QueryInterfaceNull(MIUnknown* unknown, _GUID* interfaceId)
    {
        return null;
    }

    /// <summary>
    /// Also returns null for every id, so callers see each query fail.
    /// </summary>
    public unsafe static MIUnknown* QueryInterfaceFailed(MIUnknown* unknown, _GUID* interfaceId)
    {
        return null;
    }

    /// <summary>
    /// Increments the reference count at offset 4 while holding the component's lock at offset 16,
    /// so the increment does not race with GetRefCount or other increments that take the same lock.
    /// </summary>
    public unsafe static void AddRefComponent(MIComponent* component)
    {
        _RTL_CRITICAL_SECTION* lockSection = (_RTL_CRITICAL_SECTION*)((nint)component + 16);
        EnterCriticalSection(lockSection);
        *(int*)((nint)component + 4) = *(int*)((nint)component + 4) + 1;
        LeaveCriticalSection(lockSection);
    }

    /// <summary>
    /// Reads the count under the same lock used by AddRefComponent and returns it as unsigned; a
    /// negative stored value would wrap to a large number.
    /// </summary>
    public unsafe static uint GetRefCount(MIComponent* component)
    {
        _RTL_CRITICAL_SECTION* lockSection = (_RTL_CRITICAL_SECTION*)((nint)component + 16);
        EnterCriticalSection(lockSection);
        int result = *(int*)((nint)component + 4);
        LeaveCriticalSection(lockSection);
        return (uint)result;
    }

    /// <summary>
    /// The locked flag is the byte at offset 8, read without entering the lock at offset 16.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe static bool IsComponentLocked(MIComponent* component)
    {
        void* lockedFlag = (void*)((nint)component + 8);
        return *(byte*)lockedFlag != 0;
    }

    /// <summary>
    /// Assigns through the StringBase view of the mtl string but returns the mtl string pointer
    /// rather than the base-class result, so callers keep the derived type.
    /// </summary>
    public unsafe static mtl.@string* AssignString(mtl.@string* text, char* _S)
    {
        AssignCString((std.StringBase*)text, _S, GetCStringLength(_S));
        return text;
    }

    /// <summary>
    /// Offset 0 of the managed data holds the GCHandle of the run target and offset 4 holds the
    /// GCHandle of the MapBasic object. The target evaluates the object, and the native AllType
    /// pointer is taken from the resulting wrapper.
    /// </summary>
    public unsafe static AllType* GetMbObjectAllType(MbObjectManagedData* data)
    {
        nint objectHandleValue = new System.IntPtr(*(int*)((nint)data + 4));
        System.Runtime.InteropServices.GCHandle mbObjectHandle = (System.Runtime.InteropServices.GCHandle)objectHandleValue;
        nint targetHandleValue = new System.IntPtr(*(int*)data);
        System.Runtime.InteropServices.GCHandle runTargetHandle = (System.Runtime.InteropServices.GCHandle)targetHandleValue;
        TeltaTro.AllTypeWrapper.AllType allType = (TeltaTro.AllTypeWrapper.AllType)((TeltaTro.MapBasic.IRunTarget)runTargetHandle.Target).EvalMbObject(mbObjectHandle.Target).getAllType();
        return (AllType*)allType.GetUnManagedInternal();
    }

    /// <summary>
    /// Maps the run target's object type to a numeric code. The type is shifted down by 1 before
    /// the switch, so type 1 hits case 0 and yields 4, and type 2 yields 3. Types 5 and 9 both
    /// yield 10. Type 0, types above 15, and any value outside the cases leave the result at 0.
    /// </summary>
    public unsafe static int GetMbObjectTypeCode(MbObjectManagedData* data)
    {
        int result = 0;
        nint objectHandleValue = new System.IntPtr(*(int*)((nint)data + 4));
        System.Runtime.InteropServices.GCHandle mbObjectHandle = (System.Runtime.InteropServices.GCHandle)objectHandleValue;
        nint targetHandleValue = new System.IntPtr(*(int*)data);
        System.Runtime.InteropServices.GCHandle runTargetHandle = (System.Runtime.InteropServices.GCHandle)targetHandleValue;
        switch ((int)((TeltaTro.MapBasic.IRunTarget)runTargetHandle.Target).GetMbObjectType(mbObjectHandle.Target) - 1)
        {
            case 0:
                result = 4;
                break;
            case 1:
                result = 3;
                break;
            case 2:
                result = 2;
                break;
            case 3:
                result = 8;
                break;
            case 4:
                result = 10;
                break;
            case 5:
                result = 6;
                break;
            case 6:
                result = 5;
                break;
            case 7:
                result = 13;
                break;
            case 8:
                result = 10;
                break;
            case 9:
                result = 11;
                break;
            case 10:
                result = 12;
                break;
            case 11:
                result = 15;
                break;
            case 12:
                result = 14;
                break;
            case 13:
                result = 16;
                break;
            case 14:
                result = 29;
                break;
        }
        return result;
    }

    /// <summary>
    /// The name is the ToString of the object behind the GCHandle at offset 4; the run target at
    /// offset 0 is not consulted.
    /// </summary>
    public unsafe static string GetMbObjectName(MbObjectManagedData* data)
    {
        nint objectHandleValue = new System.IntPtr(*(int*)((nint)data + 4));
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)objectHandleValue;
        return gCHandle.Target.ToString();
    }

    /// <summary>
    /// Builds a native expression item around a managed object in two steps. First an 8-byte
    /// managed-data block is allocated and constructed with both handles. Then a 52-byte item is
    /// allocated and constructed with a pointer to that block. If either allocation returns null,
    /// the matching pointer stays null and is still passed on or returned.
    /// </summary>
    public unsafe static NetObjectExprPacketItem* CreateMbObjectExprPacketItem(TeltaTro.MapBasic.IRunTarget runTarget, object mbObject)
    {
        MbObjectManagedData* dataMemory = (MbObjectManagedData*)@new(8u);
        MbObjectManagedData* managedData;
        try
        {
            if (dataMemory != null)
            {
                managedData = ConstructMbObjectData(dataMemory, runTarget, mbObject);
            }
            else
            {
                managedData = null;
            }
        }
        catch
        {
            delete((void*)dataMemory);
            throw;
        }
        MbObjectExprPacketItemImpl* itemMemory = (MbObjectExprPacketItemImpl*)@new(52u);
        MbObjectExprPacketItemImpl* item;
        try
        {
            if (itemMemory != null)
            {
                item = ConstructMbObjectExprPacketItem(itemMemory, managedData);
            }
            else
            {
                item = null;
            }
        }
        catch
        {
            delete((void*)itemMemory);
            throw;
        }
        return (NetObjectExprPacketItem*)item;
    }

    /// <summary>
    /// Runs the managed-data destructor and deletes the block only when bit 0 of flags is set; the
    /// pointer is returned either way.
    /// </summary>
    public unsafe static void* DestroyMbObjectData(MbObjectManagedData* data, uint flags)
    {
        DestructMbObjectData(data);
        if ((flags & 1u) != 0u)
        {
            delete((void*)data);
        }
        return (void*)data;
    }

    /// <summary>
    /// The item reports that it can always be evaluated, whatever the context.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe static bool CanEvaluate(MbObjectExprPacketItemImpl* item, ExprPacket* context)
    {
        return true;
    }

    /// <summary>
    /// The item never reports itself as constant, so its value is always treated as depending on
    /// evaluation.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe static bool IsConstant(MbObjectExprPacketItemImpl* item)
    {
        return false;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe static bool IsAggregate(MbObjectExprPacketItemImpl* item)
    {
        return false;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe static bool IsOptimizable(MbObjectExprPacketItemImpl* item)
    {
        return false;
    }

    public unsafe static void SetNormalized(MbObjectExprPacketItemImpl* item, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bNormalized)
    {
    }

    /// <summary>
    /// Fixed precedence of 1 for every context; together with NeedsWrap returning false, the item's
    /// text is never wrapped.
    /// </summary>
    public unsafe static int GetPrecedence(MbObjectExprPacketItemImpl* item, ExprPacket* context)
    {
        return 1;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe static bool NeedsWrap(MbObjectExprPacketItemImpl* item, ExprPacket* context)
    {
        return false;
    }

    public unsafe static void PrepareEvaluation(MbObjectExprPacketItemImpl* item, ExprPacket* context)
    {
    }

    public unsafe static void FinishEvaluation(MbObjectExprPacketItemImpl* item, ExprPacket* context)
    {
    }

    /// <summary>
    /// The item's text pointer is at offset 48. A null pointer gives length 0; otherwise wcslen
    /// counts the wide characters up to the terminator.
    /// </summary>
    public unsafe static int GetTextLength(MbObjectExprPacketItemImpl* item, ExprPacket* context)
    {
        char* text = *(char**)((nint)item + 48);
        if (text == null)
        {
            return 0;
        }
        return (int)wcslen(text);
    }

    /// <summary>
    /// No coordinate system is attached to this kind of item.
    /// </summary>
    public unsafe static CSYS* GetCoordSystem(MbObjectExprPacketItemImpl* item, ExprPacket* context)
    {
        return null;
    }

    /// <summary>
    /// The managed-data pointer set up by CreateMbObjectExprPacketItem is at offset 44 of the item;
    /// its type code comes from GetMbObjectTypeCode.
    /// </summary>
    public unsafe static int GetMbObjectTypeCodeOf(MbObjectExprPacketItemImpl* item, ExprPacket* context)
    {
        MbObjectManagedData* managedData = *(MbObjectManagedData**)((nint)item + 44);
        return GetMbObjectTypeCode(managedData);
    }

    /// <summary>
    /// The item always reports an arity of 1.
    /// </summary>
    public unsafe static int GetArity(MbObjectExprPacketItemImpl* item, ExprPacket* context)
    {
        return 1;
    }

    /// <summary>
    /// Copies the wide text at offset 48 into str, measuring it with GetCStringLength. eLanguage
    /// and context do not change the output.
    /// </summary>
    public unsafe static void GetTextInto(MbObjectExprPacketItemImpl* item, ExprPacket* context, mtl.@string* str, int eLanguage)
    {
        char* text = *(char**)((nint)item + 48);
        AssignCString((std.StringBase*)str, text, GetCStringLength(text));
    }

    /// <summary>
    /// Same as the two-argument AssignCString: it measures the C string and assigns it with that
    /// length.
    /// </summary>
    public unsafe static std.StringBase* AssignCStringAlt(std.StringBase* text, char* _Ptr)
    {
        return AssignCString(text, _Ptr, GetCStringLength(_Ptr));
    }

    /// <summary>
    /// Roots the run target with a GCHandle and stores the 32-bit handle value at offset 0 of the
    /// slot until FreeRunTargetHandle runs.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static RunTargetHandle* AllocateRunTargetHandle(RunTargetHandle* handle, TeltaTro.MapBasic.IRunTarget target)
    {
        System.Runtime.InteropServices.GCHandle gCHandle = System.Runtime.InteropServices.GCHandle.Alloc((object)target);
        *(int*)handle = ((System.IntPtr)gCHandle).ToInt32();
        return handle;
    }

    /// <summary>
    /// Frees the run target handle and zeroes the slot so that later lookups through it fail.
    /// </summary>
    public unsafe static void FreeRunTargetHandle(RunTargetHandle* handle)
    {
        nint handleValue = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)handleValue;
        gCHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// Resolves the slot's handle back to the run target; the handle must still be allocated.
    /// </summary>
    public unsafe static TeltaTro.MapBasic.IRunTarget GetRunTarget(RunTargetHandle* handle)
    {
        nint handleValue = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)handleValue;
        return (TeltaTro.MapBasic.IRunTarget)gCHandle.Target;
    }

    /// <summary>
    /// Roots any managed object and stores its handle value in the slot. FreeObjectHandle must be
    /// called once to let the object be collected.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static ObjectHandle* AllocateObjectHandle(ObjectHandle* handle, object target)
    {
        System.Runtime.InteropServices.GCHandle gCHandle = System.Runtime.InteropServices.GCHandle.Alloc(target);
        *(int*)handle = ((System.IntPtr)gCHandle).ToInt32();
        return handle;
    }

    /// <summary>
    /// Frees the object handle and clears the slot to 0.
    /// </summary>
    public unsafe static void FreeObjectHandle(ObjectHandle* handle)
    {
        nint handleValue = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)handleValue;
        gCHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// Returns the rooted object itself, not a copy.
    /// </summary>
    public unsafe static object GetObjectHandle(ObjectHandle* handle)
    {
        nint handleValue = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)handleValue;
        return gCHandle.Target;
    }

    /// <summary>
    /// Same lookup as GetObjectHandle, returning the same reference.
    /// </summary>
    public unsafe static object GetObjectHandleCopy(ObjectHandle* handle)
    {
        nint handleValue = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)handleValue;
        return gCHandle.Target;
    }

    /// <summary>
    /// Placement form: no memory is allocated, size is ignored and the caller's address is returned
    /// for construction in place.
    /// </summary>
    public unsafe static void* PlacementNew(uint size, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Clears the buffer's storage through ResetBuffer and deletes the holder itself only when bit
    /// 0 of flags is set.
    /// </summary>
    public unsafe static void* DestroyBuffer(mtl.BufferHolder* buffer, uint flags)
    {
        ResetBuffer(buffer);
        if ((flags & 1u) != 0u)
        {
            delete((void*)buffer);
        }
        return (void*)buffer;
    }

    /// <summary>
    /// Zeroes the three pointer words at offsets 4, 8 and 12, leaving an empty buffer with no
    /// storage; the allocator argument is not stored.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static mtl.BufferHolder* InitBuffer(mtl.BufferHolder* buffer, mtl.AllocatorBase* allocator)
    {
        *(int*)((nint)buffer + 4) = 0;
        *(int*)((nint)buffer + 8) = 0;
        *(int*)((nint)buffer + 12) = 0;
        return buffer;
    }

    /// <summary>
    /// Deletes the storage that starts at offset 4, if there is any, and then zeroes all three
    /// words. Because the first word becomes 0, a second reset skips delete.
    /// </summary>
    public unsafe static void ResetBuffer(mtl.BufferHolder* buffer)
    {
        mtl.BufferHolder* first = (mtl.BufferHolder*)((nint)buffer + 4);
        uint storage = *(uint*)first;
        if (storage != 0u)
        {
            delete((void*)storage);
        }
        *(int*)first = 0;
        *(int*)((nint)buffer + 8) = 0;
        *(int*)((nint)buffer + 12) = 0;
    }

    /// <summary>
    /// Begin is the first-element pointer at offset 4, copied into the iterator.
    /// </summary>
    public unsafe static std.ElementList.iterator* GetBeginIterator(std.ElementList* list, std.ElementList.iterator* iterator)
    {
        *(int*)iterator = *(int*)((nint)list + 4);
        return iterator;
    }

    /// <summary>
    /// The element count is (last - first) &gt;&gt; 2, with last at offset 8 and 4-byte elements.
    /// For example, first 0x1000 and last 0x1010 give 16 bytes, which is 4 elements. An empty list
    /// with first 0 returns 0 without reading offset 8.
    /// </summary>
    public unsafe static uint GetSize(std.ElementList* list)
    {
        uint first = *(uint*)((nint)list + 4);
        int result;
        if (first == 0u)
        {
            result = 0;
        }
        else
        {
            result = *(int*)((nint)list + 8) - (int)first >> 2;
        }
        return (uint)result;
    }

    /// <summary>
    /// The allocator is returned unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static mtl.AllocatorBase* GetAllocator(mtl.AllocatorBase* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Starts the list with null first, last and end-of-storage words, which GetSize and
    /// GetCapacity read as 0.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static std.ElementList* InitList(std.ElementList* list, mtl.AllocatorBase* _Al)
    {
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        *(int*)((nint)list + 12) = 0;
        return list;
    }

    /// <summary>
    /// Frees the storage block, if any, and resets all three pointers so the list is empty with no
    /// capacity.
    /// </summary>
    public unsafe static void ClearList(std.ElementList* list)
    {
        uint storage = *(uint*)((nint)list + 4);
        if (storage != 0u)
        {
            delete((void*)storage);
        }
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        *(int*)((nint)list + 12) = 0;
    }

    /// <summary>
    /// Capacity is (end of storage at offset 12 - first) &gt;&gt; 2. For example, first 0x1000 and
    /// end 0x1020 give room for 8 elements.
    /// </summary>
    public unsafe static uint GetCapacity(std.ElementList* list)
    {
        uint first = *(uint*)((nint)list + 4);
        int result;
        if (first == 0u)
        {
            result = 0;
        }
        else
        {
            result = *(int*)((nint)list + 12) - (int)first >> 2;
        }
        return (uint)result;
    }

    /// <summary>
    /// End is the one-past-last pointer at offset 8.
    /// </summary>
    public unsafe static std.ElementList.iterator* GetEndIterator(std.ElementList* list, std.ElementList.iterator* iterator)
    {
        *(int*)iterator = *(int*)((nint)list + 8);
        return iterator;
    }

    /// <summary>
    /// Does nothing with the given range.
    /// </summary>
    public unsafe static void NoOpRange(std.ElementList* list, RDBSpatialStatement** _First, RDBSpatialStatement** _Last)
    {
    }

    /// <summary>
    /// Fills _Count slots starting at _Ptr with copies of *_Val and returns one past the last slot
    /// filled. For example, _Ptr 0x3000 and _Count 3 return 0x300C.
    /// </summary>
    public unsafe static RDBSpatialStatement** UninitFill(std.ElementList* list, RDBSpatialStatement** _Ptr, uint _Count, RDBSpatialStatement** _Val)
    {
        std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
        UninitializedFillStatements(_Ptr, _Count, _Val, (mtl.AllocatorBase*)list, tag);
        return (RDBSpatialStatement**)((int)(_Count * 4u) + (nint)_Ptr);
    }

    /// <summary>
    /// The iterator is a single 32-bit word holding the element pointer.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static std.ElementList.iterator* ConstructIterator(std.ElementList.iterator* iterator, RDBSpatialStatement** _Ptr)
    {
        *(int*)iterator = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Returns the element pointer stored in the iterator's single word.
    /// </summary>
    public unsafe static RDBSpatialStatement** GetIteratorPointer(std.ElementList.iterator* iterator)
    {
        return (RDBSpatialStatement**)(*(int*)iterator);
    }

    /// <summary>
    /// Moves the iterator by _Off elements, or _Off * 4 bytes. For example, _Off 2 adds 8, and _Off
    /// -1 moves back 4 bytes, since the shift keeps the sign.
    /// </summary>
    public unsafe static std.ElementList.iterator* AdvanceIterator(std.ElementList.iterator* iterator, int _Off)
    {
        *(int*)iterator = *(int*)iterator + (_Off << 2);
        return iterator;
    }

    /// <summary>
    /// Releases the storage and clears the three pointers, doing exactly what ClearList does.
    /// </summary>
    public unsafe static void DestroyList(std.ElementList* list)
    {
        uint storage = *(uint*)((nint)list + 4);
        if (storage != 0u)
        {
            delete((void*)storage);
        }
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        *(int*)((nint)list + 12) = 0;
    }

    /// <summary>
    /// The allocator is ignored and the holder is returned unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static std.ElementHolder* ConstructHolder(std.ElementHolder* holder, mtl.AllocatorBase* _Al)
    {
        return holder;
    }

    /// <summary>
    /// other is ignored; the first allocator is returned.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static mtl.AllocatorBase* GetAllocator(mtl.AllocatorBase* allocator, mtl.AllocatorBase* other)
    {
        return allocator;
    }

    /// <summary>
    /// Stores the element pointer as the const iterator's single 32-bit word, just as
    /// ConstructIterator does.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static std.ElementList.const_iterator* ConstructConstIterator(std.ElementList.const_iterator* iterator, RDBSpatialStatement** _Ptr)
    {
        *(int*)iterator = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Reads back the pointer held in the const iterator.
    /// </summary>
    public unsafe static RDBSpatialStatement** GetConstIteratorPointer(std.ElementList.const_iterator* iterator)
    {
        return (RDBSpatialStatement**)(*(int*)iterator);
    }

    /// <summary>
    /// Fixed element limit, equal to GetMaxAllocCount; the list argument is not read.
    /// </summary>
    public unsafe static uint GetMaxSize(std.ElementList* list)
    {
        return 1073741823u;
    }

    /// <summary>
    /// The count is ignored; the whole block is released with delete.
    /// </summary>
    public unsafe static void DeallocateStatements(mtl.AllocatorBase* allocator, RDBSpatialStatement** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// The distance in elements is (left - right) &gt;&gt; 2. The arithmetic shift keeps negative
    /// results, so left 0x3000 and right 0x300C give -3.
    /// </summary>
    public unsafe static int GetIteratorDistance(std.ElementList.const_iterator* iterator, std.ElementList.const_iterator* _Right)
    {
        return *(int*)iterator - *(int*)_Right >> 2;
    }

    /// <summary>
    /// Fixed limit matching GetMaxSize; the allocator argument is not read.
    /// </summary>
    public unsafe static uint GetMaxAllocCount(mtl.AllocatorBase* allocator)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Copies the pointers in [_First, _Last) to _Dest through MoveStatementsForward and returns
    /// what that helper returns.
    /// </summary>
    public unsafe static RDBSpatialStatement** CopyStatements(RDBSpatialStatement** _First, RDBSpatialStatement** _Last, RDBSpatialStatement** _Dest)
    {
        std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
        return MoveStatementsForward(_First, _Last, _Dest, tag);
    }

    /// <summary>
    /// Does nothing; the range and allocator are not used.
    /// </summary>
    public unsafe static void NoOpFill(RDBSpatialStatement** _First, RDBSpatialStatement** _Last, mtl.AllocatorBase* _Al)
    {
    }

    /// <summary>
    /// Uses the same fill helper as UninitFill but passes the caller's allocator, and returns
    /// nothing, so the caller must work out the end of the filled range itself.
    /// </summary>
    public unsafe static void FillStatements(RDBSpatialStatement** _First, uint _Count, RDBSpatialStatement** _Val, mtl.AllocatorBase* _Al)
    {
        std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
        UninitializedFillStatements(_First, _Count, _Val, _Al, tag);
    }
}
