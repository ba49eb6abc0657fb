using System.Windows.Forms;
using TeltaTro.Windows.Framework;
using Xunit;

namespace Framework.Tests
{
	/// <summary>Closing a floating window that the window manager keeps.</summary>
	public class FloatingFormCloseTests : System.IDisposable
	{
		private readonly TeltaTro.Windows.Framework.Application _app = new TeltaTro.Windows.Framework.Application();

		public void Dispose()
		{
			((Form)_app.ApplicationForm).Dispose();
			_app.Dispose();
		}

		[Fact]
		public void ClosingAFloatingFormHidesIt()
		{
			((Form)_app.ApplicationForm).Show();
			FloatingForm layers = new FloatingForm();
			_app.WindowManager.RegisterFloatingForm(layers);
			layers.Show();

			layers.Close();

			Assert.False(layers.IsDisposed);
			Assert.False(layers.Visible);
		}
	}
}
