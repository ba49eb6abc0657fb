/*
 * Holds any object in the WPF dependency property DataProxy on a Freezable, so bindings can store
 * a value there and read it back.
 */
using System;

using System.Windows;

namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis

{

    public class BindingProxy : Freezable

    {

        #region Overrides of Freezable



        /// <summary>
        /// Freezable subclasses must supply this factory; WPF calls it when cloning, so it has to
        /// return a new instance of this same type.
        /// </summary>
        protected override Freezable CreateInstanceCore()

        {

            return new BindingProxy();

        }



        #endregion



        public object DataProxy

        {

            get { return GetValue(DataProxyProperty); }

            set { SetValue(DataProxyProperty, value); }

        }



        public static readonly DependencyProperty DataProxyProperty =

            DependencyProperty.Register("DataProxy", typeof(Object), typeof(BindingProxy));

    }

}
