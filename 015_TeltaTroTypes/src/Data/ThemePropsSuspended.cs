/*
 * Suspends processing on a ThemeProperties while the object lives: construction sets
 * ProcessingDisabled. Disposal re-enables processing, applies any recorded changes in one call,
 * then resets the change flags even if applying fails. This makes it suited to a using block
 * around a batch of edits.
 */
using TeltaTroPro;
using System;

namespace TeltaTro.Types.Data
{
	internal sealed class ThemePropsSuspended : CrossAppDomainObject
	{
		#region fields
		[NonSerialized]
		ThemeProperties _themeProperties;
		private bool _disposed;
		#endregion

		internal ThemePropsSuspended(ThemeProperties themeProperties)
		{
			_themeProperties = themeProperties;
			_themeProperties.ProcessingDisabled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (_disposed)
				return;

			try
			{
				if (disposing)
				{
					// load new model in bordermap
					_themeProperties.ProcessingDisabled = false; // Make sure we don't get any bounces in ApplyChanges                
					try
					{
						_themeProperties.ApplyChanges(_themeProperties.Changed, _themeProperties.FieldsChanged);
					}
					finally
					{
						_themeProperties.Changed = false;
						_themeProperties.FieldsChanged = false;
						_themeProperties = null;
					}
				}
			}
			finally
			{

				_disposed = true;
				base.Dispose(disposing);
			}
		}
	}
}
