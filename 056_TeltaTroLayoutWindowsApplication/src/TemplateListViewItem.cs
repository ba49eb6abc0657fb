using System;
using System.IO;
using System.Windows.Forms;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// A Listview item representing a template file.
	/// </summary>
	class TemplateListViewItem : ListViewItem
	{
		private string _fileName;
		private string _name;
		private string _directory;
		private string _extension;

		/// <summary>
		/// Persistence Constructor
		/// </summary>
		/// <param name="fileName">The file name (with path) of the template to be listed</param>
		/// <param name="templateName">The name of the template to be used when listing</param>
		/// <param name="indexReadOnlyIcon">Positional index of the 'Read Only' icon in the owning list.</param>
		/// <param name="indexTemplateIcon">Positional index of the 'Read/Write' icon in the owning list.</param>
		public TemplateListViewItem(string fileName, string templateName, int indexReadOnlyIcon, int indexTemplateIcon) : base(templateName)
		{
			_fileName = fileName;
			_name = templateName;
			// Directory and extension are kept so Rename can keep the file in place and keep its
			// type.
			_directory = Path.GetDirectoryName(_fileName);
			_extension = Path.GetExtension(_fileName);
			// Calls a virtual property from the constructor, so an override runs before the
			// subclass constructor body.
			ImageIndex = ShowReadOnlyIcon ? indexReadOnlyIcon : indexTemplateIcon;
		}
		/// <summary>
		/// Non-persistence Constructor
		/// </summary>
		/// <param name="templateName">The name of the template to be used when listing</param>
		/// <param name="indexReadOnlyIcon">Positional index of the 'Read Only' icon in the owning list.</param>
		/// <param name="indexTemplateIcon">Positional index of the 'Read/Write' icon in the owning list.</param>
		public TemplateListViewItem(string templateName, int indexReadOnlyIcon, int indexTemplateIcon) : base(templateName)
		{
			// With no file name, _fileName is null, so the base IsReadOnly would throw; only
			// subclasses overriding ShowReadOnlyIcon, such as the empty item, can use this
			// constructor.
			ImageIndex = ShowReadOnlyIcon ? indexReadOnlyIcon : indexTemplateIcon;
		}
		/// <summary>
		/// Indicates whether or not the 'Read Only' icon should be used for this template file.
		/// </summary>
		public virtual bool ShowReadOnlyIcon {get {return IsReadOnly;}}
		/// <summary>
		/// Indicates whether or not the template is read only.
		/// </summary>
		public virtual bool IsReadOnly 
		{
			get
			{	
				// Reads the file on every call, so the result follows changes made outside the
				// program and throws if the file is missing.
				FileAttributes attrib = File.GetAttributes(_fileName);
				return ((attrib & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
			}
		}
		/// <summary>
		/// Renames the template file from the current name to the supplied name.
		/// </summary>
		/// <param name="newName">The new name of the file.</param>
		/// <returns>True/False for successful rename.</returns>
		public virtual bool Rename(string newName)
		{
			bool retVal = false;
			try
			{
				// Builds the path beside the old file with the same extension: "C:\T\a.tpl"
				// renamed to "b" gives "C:\T\b.tpl".
				string newFile = _directory + Path.DirectorySeparatorChar + newName + _extension;
				File.Move(_fileName,newFile);
				// The stored path changes only after a successful move; _name and the displayed
				// text are not updated.
				_fileName = newFile;
				retVal = true;
			}
			catch (SystemException)
			{
				retVal = false;
			}
			return retVal;
			
		}
		/// <summary>
		/// Deletes the template file.
		/// </summary>
		/// <returns>True/False for successful delete.</returns>
		public virtual bool Delete()
		{
			bool retVal = false;
			try
			{
				File.Delete(_fileName);
				retVal = true;
			}
			catch (UnauthorizedAccessException)
			{
				retVal = false;
			}
			catch (IOException)
			{
				retVal = false;
			}
			return retVal;
		}
		/// <summary>
		/// The file name with associated path.
		/// </summary>
		public string FileName{get{return _fileName;}}
		/// <summary>
		/// The in-memory name of this item.
		/// </summary>
		public string Name{get{return _name;}}
		/// <summary>
		/// Indicates whether or not the template can be renamed.
		/// </summary>
		public virtual bool CanRename{get{return !IsReadOnly;}}
		/// <summary>
		/// Indicates whether or not the template can be deleted.
		/// </summary>
		public virtual bool CanDelete{get{return !IsReadOnly;}}
	}

	/// <summary>
	/// Listview item to represent an empty list.
	/// </summary>
	class EmptyTemplateListViewItem : TemplateListViewItem
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">The item display name.</param>
		/// <param name="indexTemplateIcon">Positional index of the 'Read/Write' icon in the owning list.</param>
		public EmptyTemplateListViewItem(string name, int indexTemplateIcon) : base(name, indexTemplateIcon, indexTemplateIcon){}
		/// <summary>
		/// Renaming not supported for this type of item.
		/// </summary>
		/// <param name="newName">Does nothing.</param>
		/// <returns>Always false.</returns>
		public override bool Rename(string newName){return false;}
		/// <summary>
		/// Deleting not supported for this type of item.
		/// </summary>
		/// <returns>Always false.</returns>
		public override bool Delete(){return false;}
		/// <summary>
		/// Indicates whether or not the template can be renamed.
		/// </summary>
		public override bool CanRename{get{return false;}}
		/// <summary>
		/// Indicates whether or not the template can be deleted.
		/// </summary>
		public override bool CanDelete{get{return false;}}
		/// <summary>
		/// Indicates whether or not this list item represents a read-only file.
		/// </summary>
		public override bool IsReadOnly{get{return true;}}
		/// <summary>
		/// Indicates whether or not the 'Read Only' icon should be used for this template file.
		/// </summary>
		public override bool ShowReadOnlyIcon{get{return false;}}
	}
}
