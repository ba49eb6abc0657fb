using System;

namespace TeltaTro.DBMSWrapper
{
    // Enum for DBMS catalog table types
    public enum mDBMSTableType
    {   
    	/// <summary>
    	/// Table types are bit flags except mUNKNOW, so several can be combined and zero means no
    	/// type.
    	/// </summary>
    	mUNKNOW   = 0,    // returned by mCatalogGetTableType()
    	mTABLE    = 1,
    	mVIEW     = 2,    //  2^1    = meMDB_VIEW
    	mALIAS    = 4,    //  2^2
    	mSYSTABLE = 8,    //  2^3    = meMDB_SYSTABLE
    	mSYNONYM  = 16    // 2^4
    }


}
