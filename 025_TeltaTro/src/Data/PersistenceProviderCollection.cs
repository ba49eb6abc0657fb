using System.Collections.Generic;
namespace TeltaTro.Data
{
  using System;
  using System.Reflection;

  using TeltaTro.Data.Provider;
  using TeltaTro.Engine;

	/// <summary>
	/// List of persistence providers, filled by hand or by scanning a folder for plugin assemblies.
	/// Order is insertion order, and duplicates are kept.
	/// </summary>
	public class PersistenceProviderCollection : System.Collections.Generic.IList<IPersistenceProvider>
  {
    private List<IPersistenceProvider> _providers = new List<IPersistenceProvider>();
    
    internal PersistenceProviderCollection()
    {
    }

    #region IList<IPersistenceProvider> Members

    public int IndexOf(IPersistenceProvider item)
    {
      return _providers.IndexOf(item);
    }

    public void Insert(int index, IPersistenceProvider item)
    {
      _providers.Insert(index, item);
    }

    public void RemoveAt(int index)
    {
      _providers.RemoveAt(index);
    }

    public IPersistenceProvider this[int index]
    {
      get
      {
        return _providers[index];
      }
      set
      {
        _providers[index] = value;
      }
    }

    #endregion

    #region ICollection<IPersistenceProvider> Members
    
    public void Add(IPersistenceProvider item)
    {
      _providers.Add(item);
    }

    public void Clear()
    {
      _providers.Clear();
    }

    public bool Contains(IPersistenceProvider item)
    {
      return _providers.Contains(item);
    }

    public void CopyTo(IPersistenceProvider[] array, int arrayIndex)
    {
      _providers.CopyTo(array, arrayIndex);
    }

    public int Count
    {
      get { return _providers.Count; }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public bool Remove(IPersistenceProvider item)
    {
      return _providers.Remove(item);
    }

    /// <summary>
    /// Walk our inner interfaces and return an Enumerator.
    /// </summary>
    public IEnumerator<IPersistenceProvider> GetEnumerator()
    {
      return _providers.GetEnumerator();
    }

    #endregion

    #region IEnumerable Members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return _providers.GetEnumerator();
    }

    #endregion

    /// <summary>
    /// This method causes a search of the folder specified for persistence plugins,
    /// creates all that it can find, and adds them to the collection of known providers.
    /// </summary>
    /// <param name="folder">Folder to search for plugin assemblies</param>
    public void AddFromFolder(string folder)
    {
      string [] dlls = null;
      try
      {
        // A missing, unreadable or invalid folder ends the scan quietly and leaves the collection
        // unchanged.
        dlls = System.IO.Directory.GetFiles(folder, "*.dll");
      }
      catch
      {
        // Don't worry about it, since we have nothing to load from.
        return;
      }

      foreach (string dll in dlls)
      {
        try
        {
          // Each assembly is loaded and scanned inside its own try block, so one bad file only
          // skips that file.
          Assembly ass = Assembly.LoadFrom(dll);
          Type[] types = ass.GetTypes();
      
          foreach (Type thisType in types)
          {
            // The interface is matched by simple name only, so any interface called
            // IPersistenceProvider matches here. The cast below drops types that do not really
            // implement it.
            if (thisType.GetInterface("IPersistenceProvider") != null)
            {
              // Non-public constructors are included. A type with no parameterless constructor
              // throws here and is skipped, and the rest of that assembly's types are still tried.
              IPersistenceProvider newProvider = null;
              try
              {
                newProvider = 
                  thisType.InvokeMember(thisType.Name, 
                    BindingFlags.Instance | BindingFlags.CreateInstance | 
                    BindingFlags.NonPublic | BindingFlags.Public, 
                    null, null, null) as IPersistenceProvider;
              }
              catch
              {
                // This type cannot be created; move on to the next one.
              }
              
              if (newProvider != null)
                this.Add(newProvider);
            }
          }
        }
        catch
        {
          // Nothing to do - doesn't even tell the developer that the load failed.
        }
      }
    }
	}
}
