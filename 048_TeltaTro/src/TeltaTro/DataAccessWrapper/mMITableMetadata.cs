/*
 * Wraps a native table-metadata pointer, m_tmd, and exposes its names, paths, flags, version
 * numbers, charset, coordinate system, view extent and component-table settings. Most methods pass
 * m_tmd to a single Module1 native function and convert the result: char pointers become new
 * strings, enums become ints, and a native rectangle becomes a DRect. They then call
 * GC.KeepAlive(this), so the wrapper cannot be finalized while m_tmd is still in use. m_tmd is
 * dereferenced without null checks and must be valid for any call. Both Dispose paths end in
 * InternalTerm.
 */
using System;
using TeltaTro.Geometry;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TeltaTro.MetadataWrapper;
using TeltaTro.CoordSysWrapper;
using TeltaTro.Data;

namespace TeltaTro.DataAccessWrapper {
    internal partial class mMITableMetadata : IDisposable {

        //attributes
        //---------------------
        private unsafe Ixbemex.MITableMetadata* m_tmd;


        // constructors/destructors
        //   -----------------------
        private unsafe void
        InternalDestruct(
        ) {
            InternalTerm();
        }


        // ---- methods -----
        //   ---------------

        public unsafe string
        GetDatasourceName(
        ){
            // new string(char*) copies up to the terminating null, so the returned name stays
            // usable after the native object is released.
            string pName=
            new
            string(
              m_tmd->DatasourceName.Get_m_pRep()
            
            );
            // Keeps the wrapper alive until the native buffer has been copied; without it, the
            // object could be finalized right after m_tmd was last read.
            GC.KeepAlive(this);
            return pName;
        } // string GetDatasourceName()

        public unsafe mMetadata
        GetDatasourceMetadata(
        ) {
            // The native pointer is copied to a local and handed to Interop.KeepAlive before its
            // datasource metadata member is wrapped.
            Ixbemex.MITableMetadata* metatable = m_tmd;
            TeltaTro.MetadataWrapper.Interop.KeepAlive(metatable);

            // A new mMetadata wrapper is created on every call, over the DatasourceMetaData member
            // reached through m_tmd.
            mMetadata retMetadata =
            new
            mMetadata(metatable->DatasourceMetaData);
            GC.KeepAlive(this);
            return retMetadata;
        } // mMetadata GetDatasourceMetadata()

        public unsafe mMetadata
        GetTableMetadata(
        ) {
            Ixbemex.MITableMetadata* metatable = m_tmd;
            TeltaTro.MetadataWrapper.Interop.KeepAlive(metatable);

            // This follows the same pattern as GetDatasourceMetadata but wraps the TableMetaData
            // member, again as a fresh wrapper per call.
            mMetadata retMetadata =
            new
            mMetadata(metatable->TableMetaData);
            GC.KeepAlive(this);
            return retMetadata;
        } // mMetadata GetTableMetadata()


        public unsafe mMITableSessionMetadata
        GetSessionMetadata(
        ){
            // The native session metadata is looked up first; a null result ends the method with
            // null before anything is allocated.
            Ixbemex.MITableSessionMetadata* pMITblSession =
            Module1.hqx(
              m_tmd
            );
            if(null == pMITblSession){
                return null;
            }

            Ixbemex.Metadata* pMetaData =
            pMITblSession->SessionMetaData;
            // An 8-byte native block is reserved for a new session-metadata object, which jyb then
            // builds from the SessionMetaData just read.
            Ixbemex.MITableSessionMetadata* tmp =
            (Ixbemex.MITableSessionMetadata*)
                Module1.@new(8);
            // This flag is set only after jyb returns. If jyb throws, the flag stays false and the
            // finally block frees the 8-byte block before the exception propagates.
            bool bIdentifier_2_Already_set=
            false;
            Ixbemex.MITableSessionMetadata* pRetMITblSession;
            try{
                if(null != tmp){
                    pRetMITblSession =
                    Module1.jyb(
                      tmp,
                      pMetaData
                    );
                    bIdentifier_2_Already_set=
                    true;
                }
                else{
                    // A null allocation skips construction and leaves pRetMITblSession null, and
                    // that null is what gets wrapped below.
                    pRetMITblSession=
                        null;
                    bIdentifier_2_Already_set=
                    true;
                }
            }
            finally{
                if(false == bIdentifier_2_Already_set){
                    Module1.delete(
                    tmp, 8);
                }
            }

            // The newly built native object is handed to a managed wrapper that is returned to the
            // caller.
            mMITableSessionMetadata retMITableSessionMetadata =
            new
            mMITableSessionMetadata(pRetMITblSession);
            GC.KeepAlive(this);
            return retMITableSessionMetadata;
        } //GetSessionMetadata()

        public unsafe string
        GetTableName(
        ){
            string pName=
            new
            string(
              m_tmd->TableName.Get_m_pRep()
            
            );
            GC.KeepAlive(this);
            return pName;
        } // string GetTableName()

        public unsafe uint
        GetColumnCount(
        ){

            // The column count is the byte distance between the first and last pointers of the
            // native Columns sequence, shifted right by 2, which divides by a 4-byte element size.
            // For example, first at 0x1000 and last at 0x100C gives 12 bytes, and 12 >> 2 = 3
            // columns.
            int iColumnCt=
            ((int)m_tmd->Columns.Get_m_pLast() - (int)m_tmd->Columns.Get_m_pFirst())
                >>
            2;
            // Shift, returning integer count rather than pointer count
            GC.KeepAlive(this);
            return (uint)iColumnCt;
        } // uint GetColumnCount()

        public unsafe void
        RemoveColumn(
          uint Ord
        ){

            // The ordinal goes to native code with no range check in this wrapper.
            Module1.jyo(
              m_tmd,
              Ord
            );
            GC.KeepAlive(this);
        } // void RemoveColumn(uint)

        /// <summary>
        /// This query and the Has, Is and Use queries after it each pass m_tmd to one native
        /// function and return its result, marshaled as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        HasObjectColumn(
        ){
            bool
              bRet=
            Module1.hre(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool HasObjectColumn()

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        HasRaster(
        ){
            bool
              bRet=
            Module1.hrh(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool HasRaster()

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        IsGrid(
        ){
            bool
              bRet=
            Module1.hri(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool IsGrid()

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        IsInitiallyEmpty(
        ){
            bool
              bRet=
            Module1.hrq(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool IsInitiallyEmpty()

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        UseTransaction(
        ){
            bool
              bRet=
            Module1.hru(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool UseTransaction()


        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        HasReadOnly(
        ){
            bool
              bRet=
            Module1.hrz(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool HasReadOnly()

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetReadOnly(
          [
            MarshalAs(UnmanagedType.U1)
          ]
          bool
          bFlag
        ){
            // Forwards the flag and returns the native call's own success value.
            bool
              bRet=
            Module1.hsa(
              m_tmd,
              bFlag
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool SetReadOnly(bool)

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        HasCacheProperty(
        ){
            bool
              bRet=
            Module1.hsd(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool HasCacheProperty()

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        HasXYSchemaProperty(
        ){
            bool
              bRet=
            Module1.hse(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool HasXYSchemaProperty()

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        HasPointRefSchemaProperty(
        ){
            bool
              bRet=
            Module1.hsf(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool HasPointRefSchemaProperty()


        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetPaths(
        ){
            // The native path setter is called with both of its pointer arguments null, and its
            // result is returned unchanged.
            bool
              bRet=
            Module1.htc(
              m_tmd,
              (char*)0,
              (byte*)0
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool SetPaths()

        public unsafe string
        GetDataPath(
        ){
            // This getter and the four string getters after it copy the native char pointer
            // without testing it first; new string on a null char pointer yields an empty string,
            // not null.
            string pString =
            new
            string(
              Module1.hsg(
                m_tmd
              )
            )
            ;
            GC.KeepAlive(this);
            return pString;
        } // string GetDataPath()

        public unsafe string
        GetTablePath(
        ){
            string pString =
            new
            string(
              Module1.hsi(
                m_tmd
              )
            )
            ;
            GC.KeepAlive(this);
            return pString;
        } // string GetTablePath()

        public unsafe string
        GetDSTableName(
        ){
            string pString =
            new
            string(
              Module1.hsk(
                m_tmd
              )
            )
            ;
            GC.KeepAlive(this);
            return pString;
        } // string GetDSTableName()

        public unsafe string
        GetPassword(
        ){
            string pString =
            new
            string(
              Module1.hsn(
                m_tmd
              )
            )
            ;
            GC.KeepAlive(this);
            return pString;
        } // string GetPassword()

        public unsafe string
        GetDescription(
        ){

            string pString =
            new
            string(
              Module1.hsq(
                m_tmd
              )
            )
            ;
            GC.KeepAlive(this);
            return pString;
        } // string GetDescription()

        public unsafe int
        GetDelimiter(
        ){
            // Whatever type the native call returns, the value is narrowed to a 16-bit char and
            // then widened to int, so the result always lies in 0 to 65535.
            char iDelim =
            (char)
            Module1.hrd(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return iDelim;
        } // int GetDelimiter()

        /// <summary>
        /// Sets the read, read-all and edit versions in that order. Because &amp;&amp; stops at the
        /// first native setter that returns false, later setters are not called and the method
        /// returns false. For example, if hsx fails, hsu is never called.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetVersion(
        int iRead,
        int iReadAll,
        int iEdit
        ){
            Ixbemex.MITableMetadata* tdm =
            m_tmd;

            bool bRet=
                (
                    Module1.hss(
                  tdm,
                  iRead
                    )
                &&
                    Module1.hsx(
                  tdm,
                  iReadAll
                    )
                &&
                    Module1.hsu(
                  tdm,
                  iEdit
                    )
                )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool SetVersion(read, readAll, edit)

        /// <summary>
        /// This is the same chain as the three-argument form, with 0 passed as the edit version.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetVersion(
        int iRead,
        int iReadAll
        ){
            Ixbemex.MITableMetadata* tdm =
            m_tmd;

            bool bRet=
                (
                    Module1.hss(
                  tdm,
                      iRead
                    )
                &&
                    Module1.hsx(
                  tdm,
                      iReadAll
                    )
                &&
                    Module1.hsu(
                  tdm,
                  0
                    )
                )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool SetVersion(read, readAll)

        /// <summary>
        /// This is the same chain with 0 passed for both read-all and edit, so those setters
        /// receive 0 whenever the read setter succeeds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetVersion(
        int iRead
        ){
            Ixbemex.MITableMetadata* tdm =
            m_tmd;

            bool bRet=
                (
                    Module1.hss(
                  tdm,
                          iRead
                    )
                &&
                    Module1.hsx(
                  tdm,
                  0
                    )
                &&
                    Module1.hsu(
                  tdm,
                  0
                    )
                )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool SetVersion(read)

        /// <summary>
        /// Calls only the read setter, so unlike SetVersion(int) it does not pass 0 for read-all
        /// and edit.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetVersionRead(
        int iRead
        ){
            bool bRet=
            Module1.hss(
              m_tmd,
              iRead
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool SetVersionRead(read)

        public unsafe int
        GetVersionRead(
        ){
            int iVersionRead =
            Module1.hst(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return iVersionRead;
        } // int GetVersionRead()

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetVersionEdit(
        int iEdit
        ){
            bool bRet=
            Module1.hsu(
              m_tmd,
              iEdit
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool SetVersionEdit(edit)

        public unsafe int
        GetVersionEdit(
        ){
            int iVersionEdit =
            Module1.hsw(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return iVersionEdit;
        } // int GetVersionEdit()

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetVersionReadAll(
        int iReadAll
        ){
            bool bRet=
            Module1.hsx(
              m_tmd,
              iReadAll
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool SetVersionReadAll(readAll)

        public unsafe int
        GetVersionReadAll(
        ){
            int iVersionReadAll =
            Module1.hsy(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return iVersionReadAll;
        } // int GetVersionReadAll()

        public unsafe string
        GetVersionAccess(
        ){
            // The version-access string is copied from the native pointer; a null pointer gives an
            // empty string.
            string strVersionAccess =
            new
            string(
              Module1.hta(
                m_tmd
              )
            );
            GC.KeepAlive(this);
            return strVersionAccess;
        } // string GetVersionAccess()

        public unsafe int
        GetCharset(
        ){
            // The native MICHARSET value is returned as its underlying integer. SetCharset casts
            // an int back the same way, and C# does not check that the int names a defined member.
            Ixbemex.MICHARSET cs =
            Module1.hsm(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return (int)cs;
        } // int GetCharset()

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetCharset(
          int cs
        ){
            bool bRet=
            Module1.htb(
              m_tmd,
              (Ixbemex.MICHARSET)cs
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool SetCharset(int)

        public unsafe string
        GetProjection(
        ){
            Ixbemex.MITableMetadata* pmTableMetadata =
            m_tmd;
            // The projection text returned by jyj is copied into a managed string.
            string pString =
            new
            string(Module1.jyj(
              pmTableMetadata
            )
            );
            GC.KeepAlive(this);
            return pString;
        } // string GetProjection()

        public unsafe DRect
        GetDefaultViewMBR(
        ){
            // Starting from an all-zero rectangle means a null native result yields (0, 0, 0, 0).
            DRect mbr =
            new
            DRect(0,0,0,0);
            Ixbemex.DRECT* pDRect =
            Module1.jyl(
              m_tmd
            );
            // The rectangle returned by jyl is owned by this method. Its four coordinates are
            // copied into the managed DRect, and then the 32-byte native block is freed, so the
            // pointer is dead afterwards.
            if(null != pDRect){
                mbr.x1= pDRect->x1;
                mbr.y1= pDRect->y1;
                mbr.x2= pDRect->x2;
                mbr.y2= pDRect->y2;
                Module1.delete(pDRect, 32);
            }
            GC.KeepAlive(this);
            return mbr;
        } // DRect GetDefaultViewMBR()

        public unsafe int
        GetComponentTableCount(
        ){
            // The component-table count comes straight from native code; the index-based methods
            // below take indexes that are passed on without checks here.
            int iCount =
            Module1.hti(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return iCount;
        } // int GetComponentTableCount()

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetComponentTableCount(
          int count
        ){
            bool bRet=
            Module1.htj(
              m_tmd,
              count
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool SetComponentTableCount(int)

        public unsafe void
        RemoveComponentTable(
          int idx
        ){

            // The index goes to native code unchecked.
            Module1.jyn(
              m_tmd,
              idx
            )
            ;
            GC.KeepAlive(this);
        } // void RemoveComponentTable(int)


        public unsafe string
        GetViewQuery(
        ){
            string strViewQuery=
            null;
            // hth is called once for the null test and again for the copy, so the returned string
            // comes from the second call. A 0 pointer gives null, not an empty string.
            if(0 !=
            (int)
              Module1.hth(
                m_tmd
              )
            ){

                strViewQuery =
                new
                string(
                  Module1.hth(
                    m_tmd
                  )
                );
            }
            GC.KeepAlive(this);
            return strViewQuery;
        } // string GetViewQuery()

        public unsafe string
        GetComponentTableFilespec(
        int idx
        ){
            string strFilespec=
            null;
            // This uses the same null-or-copy pattern for component table idx: htl is called
            // twice, and null is returned when it yields 0.
            if(0 !=
            (int)
              Module1.htl(
                m_tmd,
                idx
              )
            ){

                strFilespec =
                new
                string(
                  Module1.htl(
                    m_tmd,
                    idx
                  )
                );
            }
            GC.KeepAlive(this);
            return strFilespec;
        } // string GetComponentTableFilespec(int)

        public unsafe string
        GetComponentTableAlias(
        int idx
        ){
            string strAlias=
            null;
            // The alias follows the same pattern: htm is called twice, and null is returned for a
            // 0 pointer.
            if(0 !=
            (int)
              Module1.htm(
                m_tmd,
                idx
              )
            ){

                strAlias =
                new
                string(
                  Module1.htm(
                    m_tmd,
                    idx
                  )
                );
            }
            GC.KeepAlive(this);
            return strAlias;
        } // string GetComponentTableAlias(int)

        public unsafe string
        GetComponentTablePassword(
        int idx
        ){
            string strPassword=
            null;
            // The component-table password follows the same pattern: htn is called twice, and null
            // is returned for a 0 pointer.
            if(0 !=
            (int)
              Module1.htn(
                m_tmd,
                idx
              )
            ){

                strPassword =
                new
                string(
                  Module1.htn(
                    m_tmd,
                    idx
                  )
                );
            }
            GC.KeepAlive(this);
            return strPassword;
        } // string GetComponentTablePassword(int)

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        GetComponentTableInteractive(
        int idx
        ){
            // This getter and the three after it each read one boolean setting for component table
            // idx.
            bool
              bRet=
            Module1.hto(
              m_tmd,
              idx
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool GetComponentTableInteractive(int)

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        GetComponentTableHide(
        int idx
        ){
            bool
              bRet=
            Module1.htp(
              m_tmd,
              idx
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool GetComponentTableHide(int)

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        GetComponentTableReadOnly(
        int idx
        ){
            bool
              bRet=
            Module1.htq(
              m_tmd,
              idx
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool GetComponentTableReadOnly(int)

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        GetComponentTableNoIndex(
        int idx
        ){
            bool
              bRet=
            Module1.htr(
              m_tmd,
              idx
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool GetComponentTableNoIndex(int)

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetComponentTableInteractive(
          int idx,
          [
            MarshalAs(UnmanagedType.U1)
          ]
          bool bValue
        ){
            // These four setters mirror the getters above. Each takes a component-table index and
            // a value, and returns the native success flag.
            bool
              bRet=
            Module1.htv(
              m_tmd,
              idx,
              bValue
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool SetComponentTableInteractive(int, bool)

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetComponentTableHide(
          int idx,
          [
            MarshalAs(UnmanagedType.U1)
          ]
          bool bValue
        ){
            bool
              bRet=
            Module1.htw(
              m_tmd,
              idx,
              bValue
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool SetComponentTableHide(int, bool)

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetComponentTableReadOnly(
          int idx,
          [
            MarshalAs(UnmanagedType.U1)
          ]
          bool bValue
        ){
            bool
              bRet=
            Module1.htx(
              m_tmd,
              idx,
              bValue
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool SetComponentTableReadOnly(int, bool)

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetComponentTableNoIndex(
          int idx,
          [
            MarshalAs(UnmanagedType.U1)
          ]
          bool bValue
        ){
            bool
              bRet=
            Module1.hty(
              m_tmd,
              idx,
              bValue
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool SetComponentTableNoIndex(int, bool)

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetCoordSys(
          mCoordSys pCoordSys
        ){
            bool
              bRet;
            // The unmanaged coordinate system behind pCoordSys is fetched first; a null pCoordSys
            // throws here, before any native call.
            Ixbemex.CSYS*
              pmCoordSys=
            (Ixbemex.CSYS*)
                pCoordSys.GetUnManagedInternal();
            bRet=
            Module1.htz(
              m_tmd,
              pmCoordSys
            )
            ;
            // Keeps pCoordSys reachable until htz has returned, since only its raw unmanaged
            // pointer was handed to native code.
            GC.KeepAlive(pCoordSys);
            GC.KeepAlive(this);
            return bRet;
        } // bool SetCoordSys(mCoordSys)


        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        GetShapefilePersistentCache(
        ){
            // Returns the native shapefile persistent-cache flag as a one-byte bool.
            bool
              bRet=
            Module1.huc(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool GetShapefilePersistentCache()

        public unsafe string
        GetTableGUID(
        ){
            char* tableguid=
            Module1.hud(
              m_tmd
            );
            string pRetString=
            null;
            // Unlike the plain string getters, this one returns null, not an empty string, when
            // the native GUID pointer is 0.
            if(0 !=
            (int)
              tableguid
            ){

                pRetString =
                new
                string(tableguid);
            }
            GC.KeepAlive(this);
            return pRetString;
        } // string GetTableGUID()

        public unsafe ushort
        GetMapFileBlockSize(
        ){
            // The native block size is narrowed to 16 bits; any higher bits are dropped.
            ushort MapFileBlockSize =
            (ushort)
            Module1.hte(
              m_tmd
            )
            ;
            GC.KeepAlive(this);
            return MapFileBlockSize;
        } // ushort GetMapFileBlockSize()

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool
        SetMapFileBlockSize(
          ushort nBlockSize
        ){
            bool
              bRet =
            Module1.htd(
              m_tmd,
              nBlockSize
            )
            ;
            GC.KeepAlive(this);
            return bRet;
        } // bool SetMapFileBlockSize(ushort)

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void
        Dispose(
          [
            MarshalAs(UnmanagedType.U1)
          ]
          bool
          bDisposing
        ){
            // The explicit and finalizer paths do the same work here: each runs InternalTerm.
            if(bDisposing){
                InternalTerm();
            }
            else
            {
                InternalTerm();
            }
        } // void Dispose(bool)

        public void
        Dispose(
        ){
            Dispose(true);
            // After explicit teardown, this tells the GC not to call a finalizer for the object.
            System.GC.SuppressFinalize(
              this);
        } // void Dispose()
    } // class mMITableMetadata
} // namespace TeltaTro.DataAccessWrapper
