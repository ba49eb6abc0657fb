using System;
using System.Collections;
using System.Drawing;
using System.IO;

using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using TeltaTro.Engine;

namespace TeltaTro.L10N
{
    /// <summary>
    /// Localised access to the string, bitmap, icon, cursor and file resources of an assembly.
    /// </summary>
    public class Resources : IResources
    {
        /// <summary>
        /// Cursors are cached by name, so repeated GetCursor calls return the same Cursor instance.
        /// It is created lazily on first use.
        /// </summary>
        private Hashtable   _cursors;
        private Assembly    _assembly;
        private string      _resTablePrefix;

        private ResourceManager _stringResourceManager;
        private ResourceManager _bitmapResourceManager;
        private ResourceManager _cursorResourceManager;
        private ResourceManager _iconResourceManager;
        private ResourceManager _fileResourceManager;

        /// <summary>
        /// Create a localised wrapper around resources
        /// </summary>
        /// <param name="resourceAssembly">Resources Assembly</param>
        public Resources(Assembly resourceAssembly)
        {
            // An assembly is required, because every ResourceManager that is created later is
            // bound to it.
            if (resourceAssembly == null)
                throw new ArgumentNullException();
            _assembly = resourceAssembly;
        }

        /// <summary>
        /// Create a localised wrapper around resources
        /// </summary>
        /// <param name="resourceAssembly">Resources Assembly</param>
        /// <param name="tablePrefix">Prefix to resource tables. e.g. topLevelNamespace.resourceFolder</param>
        public Resources(Assembly resourceAssembly, string tablePrefix) : this(resourceAssembly)
        {
            // Null means no prefix. An empty string is rejected rather than being treated as no
            // prefix.
            if (tablePrefix != null && tablePrefix.Length == 0)
                throw new ArgumentException();
            _resTablePrefix = tablePrefix;
            // A trailing dot is added so that the prefix and the table name join into a full base
            // name. For example "Acme.Res" and "Strings" give "Acme.Res.Strings".
            if ((_resTablePrefix != null) && (!_resTablePrefix.EndsWith(".")))
                _resTablePrefix = _resTablePrefix + ".";
        }

        /// <summary>
        /// Return a localised string resource
        /// </summary>
        /// <param name="resName">The name of the string resource to return</param>
        /// <returns>A string resource</returns>
        public string GetString(string resName)
        {
            VerifyResourceName(resName);
            return (string)GetResource(StringResourceManager, resName, typeof(string));
        }

        /// <summary>
        /// Return a localised string resource from resource sub-table
        /// </summary>
        /// <param name="resTable">The name of the resource sub-table</param>
        /// <param name="resName">The name of the string resource to return</param>
        /// <returns>A string resource</returns>
        public string GetTableString(string resTable, string resName)
        {
            // Only the table name is checked here. An empty resName is passed straight on to
            // GetObject.
            VerifyResourceName(resTable);
            // A new ResourceManager is created on every call, and table managers are not cached.
            ResourceManager rm = LoadResourceTable(resTable);
            return (string)GetResource(rm, resName, typeof(string));
        }

        /// <summary>
        /// Returns a string by inserting parameters into a resource string based
        /// on the position of the parameters e.g:
        /// "This is from {0} a resource {1} string."
        /// </summary>
        /// <param name="resName">Name of resource to use</param>
        /// <param name="args">object array of parameters</param>
        /// <returns>The formatted string.</returns>
        public string GetString(string resName, params object[] args)
        {
            // The format placeholders are filled using the current culture. If args is short,
            // string.Format throws FormatException.
            return string.Format(GetString(resName), args);
        }

        /// <summary>
        /// Return a localised Bitmap resource
        /// </summary>
        /// <param name="resName">The name of the Bitmap resource to return</param>
        /// <returns>A Bitmap resource</returns>
        public Bitmap GetBitmap(string resName)
        {
            VerifyResourceName(resName);
            return (Bitmap)GetResource(BitmapResourceManager, resName, typeof(Bitmap));
        }

        /// <summary>
        /// Return a localised Icon resource
        /// </summary>
        /// <param name="resName">The name of the Icon resource to return</param>
        /// <returns>An Icon resource</returns>
        public Icon GetIcon(string resName)
        {
            VerifyResourceName(resName);
            return (Icon)GetResource(IconResourceManager, resName, typeof(Icon));
        }

        /// <summary>
        /// Return a localised Cursor resource
        /// </summary>
        /// <param name="resName">The name of the Cursor resource to return</param>
        /// <returns>A Cursor resource</returns>
        public Cursor GetCursor(string resName)
        {
            VerifyResourceName(resName);

            if (_cursors == null)
                _cursors = new Hashtable();

            Cursor rv = null;

            // A cached cursor is returned as the same shared instance, so callers must not dispose
            // it.
            if (_cursors.Contains(resName))
            {
                // If the cursor has been defined before, then simply add a reference to the pre-existing one

                rv = (Cursor)_cursors[resName];
            }
            else
            {
                rv = (Cursor)GetResource(CursorResourceManager, resName, typeof(Cursor));
                // A cursor is only cached after it has loaded successfully. A failed load throws
                // before the cache is updated.
                _cursors[resName] = rv;
            }


            return rv;
        }

        /// <summary>
        /// Return generic localised file Stream resource
        /// </summary>
        /// <param name="resName">The name of the file resource to return</param>
        /// <returns>A Stream over the file resource</returns>
        public Stream GetFile(string resName)
        {
            VerifyResourceName(resName);
            return (Stream)GetResource(FileResourceManager, resName, typeof(Stream));
        }

        private void VerifyResourceName(string resName)
        {
            // An empty name is rejected with the same exception as null.
            if ((resName == null) || (resName.Length == 0))
                throw new ArgumentNullException();
        }

        private ResourceManager LoadResourceTable(string tableName)
        {
            return new ResourceManager(
                (_resTablePrefix != null ? _resTablePrefix + tableName : tableName),
                _assembly);
        }

        private object GetResource(ResourceManager rm, string resName, Type resType)
        {
            object res = rm.GetObject(resName);

            // A missing resource becomes ResourceNotFoundException instead of a null return, so
            // callers never receive null.
            if (res == null)
                throw new ResourceNotFoundException(resName, rm.BaseName, _assembly);

            // The type must match exactly, except that any Stream satisfies a Stream request;
            // other subclasses of the requested type fall through to the mismatch error.
            if (res.GetType() == resType || (resType == typeof(Stream) && res is Stream))
                return res;

            // File resources stored as byte arrays are wrapped in a MemoryStream, and the caller
            // owns that stream.
            if (resType == typeof(Stream) && res.GetType() == typeof(byte[]))
                return new MemoryStream((byte[])res);

            if (resType == typeof(Cursor) && res.GetType() == typeof(byte[]))
            {
                MemoryStream ms = null;

                try
                {
                    // Create Cursor by way of Stream
                    ms = new MemoryStream((byte[])res);

                    // A byte array that is not a valid cursor is reported as a type mismatch.
                    res = new Cursor(ms);
                }
                catch
                {
                    throw new ResourceTypeMismatchException(resName, resType, typeof(Cursor));
                }
                finally
                {
                    // The stream is closed once the Cursor has been constructed from it.
                    ms.Close();
                }
                return res;
            }

            throw new ResourceTypeMismatchException(resName, resType, res.GetType());
        }

        private ResourceManager StringResourceManager
        {
            get
            {
                if (_stringResourceManager == null)
                    _stringResourceManager = LoadResourceTable("Strings");
                return _stringResourceManager;
            }
        }

        private ResourceManager FileResourceManager
        {
            get
            {
                if (_fileResourceManager == null)
                    _fileResourceManager = LoadResourceTable("Files");
                return _fileResourceManager;
            }
        }

        private ResourceManager BitmapResourceManager
        {
            get
            {
                if (_bitmapResourceManager == null)
                    _bitmapResourceManager = LoadResourceTable("Bitmaps");
                return _bitmapResourceManager;
            }
        }

        private ResourceManager IconResourceManager
        {
            get
            {
                if (_iconResourceManager == null)
                    _iconResourceManager = LoadResourceTable("Icons");
                return _iconResourceManager;
            }
        }

        private ResourceManager CursorResourceManager
        {
            get
            {
                if (_cursorResourceManager == null)
                    _cursorResourceManager = LoadResourceTable("Cursors");
                return _cursorResourceManager;
            }
        }
    }
}
