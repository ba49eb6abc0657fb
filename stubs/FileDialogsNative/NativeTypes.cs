// Stand-in for the native half of the extended open-file dialog (FileDialogs, not rebuilt): the native
// connection, owner and table lists, string and result record that the callback delegates take. Opaque.
internal struct NativeConnList { }
internal struct NativeOwnerList { }
internal struct NativeTableList { }
internal struct NativeString { }
internal struct tagOFR { }
