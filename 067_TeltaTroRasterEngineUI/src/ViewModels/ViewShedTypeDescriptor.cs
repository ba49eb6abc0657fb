/*
 * Filters the properties exposed for a viewshed settings object according to that object's current
 * values. GetProperties makes two passes over the supplied descriptor collection. The first pass
 * reads the origin drop-down and the sweep-angle and smoothing flags from the instance. The second
 * pass keeps or drops each single-point and multi-point property according to those flags, while
 * properties outside both name groups always pass through. When the multi-point group is active,
 * reading the tab file descriptor also calls Init on its value.
 */
using System;
using System.ComponentModel;
using System.Windows;
using TeltaTro.RasterEngine.UI.ViewModels.Analysis;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class ViewShedTypeDescriptor : CustomTypeDescriptor
    {
        private object _instance;
        /// <summary>
        /// Full set of descriptors to filter; each call builds a new collection from it and leaves
        /// this one unchanged.
        /// </summary>
        private PropertyDescriptorCollection _propertyDescriptorCollection;
        public ViewShedTypeDescriptor(object instance, PropertyDescriptorCollection coll)
        {
            _instance = instance;
            _propertyDescriptorCollection = coll;
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            PropertyDescriptorCollection reVal = new PropertyDescriptorCollection(null);
            // Both groups start visible, and only a ViewShedOrigin descriptor can switch one of
            // them off.
            bool bViewshedSingle = true;
            bool bViewshedMulti = true;
            bool bViewshedMultiPointsUseSweepAngle = false;
            bool bViewshedSinglePointUseSweepAngle = false;
            bool bViewshedSinglePointSmoothing = false;
            bool bViewshedMultiPointsSmoothing = false;

            foreach (PropertyDescriptor desc in _propertyDescriptorCollection)
            {
                if(desc.Name == "ViewShedOrigin")
                {
                    var origin = (DropDownViewModel)desc.GetValue(_instance);
                    // Id 0 selects single-point, while a null drop-down or any other Id selects
                    // multi-point.
                    if(origin != null && origin.SelectedItem.Id == 0)
                    {
                        bViewshedMulti = false;
                        bViewshedSingle = true;
                    }
                    else
                    {
                        bViewshedSingle = false;
                        bViewshedMulti = true;
                    }
                }

                if (desc.Name.Equals("ViewShedMultiPointsUseSweepAngle"))
                {
                    // These casts require the four flag properties to be bool; a flag stays false
                    // when its descriptor is absent.
                    bViewshedMultiPointsUseSweepAngle = (bool)desc.GetValue(_instance);
                }
                if (desc.Name.Equals("ViewShedSinglePointUseSweepAngle"))
                {
                    bViewshedSinglePointUseSweepAngle = (bool)desc.GetValue(_instance);
                }
                if (desc.Name.Equals("ViewShedSinglePointSmoothing"))
                {
                    bViewshedSinglePointSmoothing = (bool)desc.GetValue(_instance);
                }
                if (desc.Name.Equals("ViewShedMultiPointsSmoothing"))
                {
                    bViewshedMultiPointsSmoothing = (bool)desc.GetValue(_instance);
                }
            }


            // Second pass runs only after every flag is known, so the order of descriptors in the
            // collection does not matter.
            foreach (PropertyDescriptor desc in _propertyDescriptorCollection)
            {              
                if (desc.Name.StartsWith("ViewShedSinglePoint") || desc.Name.StartsWith("ViewShedMultiPoints"))
                {
                    // Single-point names survive only while the single group is active, with sweep
                    // azimuth and angle also needing the sweep flag and filter width needing
                    // smoothing. For example, ViewShedSinglePointSweepAngle with the sweep flag
                    // false is dropped, and multi-point names bypass this test.
                    if (!desc.Name.StartsWith("ViewShedSinglePoint") || (bViewshedSingle
                       && (!desc.Name.Equals("ViewShedSinglePointSweepAzimuth") && !desc.Name.Equals("ViewShedSinglePointSweepAngle") || bViewshedSinglePointUseSweepAngle)
                       && (!desc.Name.Equals("ViewShedSinglePointFilterWidth") || bViewshedSinglePointSmoothing)))
                    {
                        if (desc.Name.StartsWith("ViewShedMultiPoint"))
                        {
                            if (!bViewshedMulti)
                                continue;
                            if (desc.Name.Equals("ViewShedMultiPointsTabFile"))
                            {
                                // Init runs on every request for properties while multi-point is
                                // active, not only once.
                                var multiPointFile = desc.GetValue(_instance) as MultiPointsTabFile;
                                if(multiPointFile != null)
                                {
                                    multiPointFile.Init();
                                }
                            }

                            // This mirrors the single-point rule: sweep fields need the
                            // multi-point sweep flag, and filter width needs multi-point
                            // smoothing.
                            if (((desc.Name.Equals("ViewShedMultiPointsSweepAzimuth") || desc.Name.Equals("ViewShedMultiPointsSweepAngle")) 
                                    && !bViewshedMultiPointsUseSweepAngle) 
                                || (desc.Name.Equals("ViewShedMultiPointsFilterWidth" ) && !bViewshedMultiPointsSmoothing))                                
                                continue;
                        }

                        reVal.Add(desc);
                    }
                }
                else
                {
                    // Properties outside both prefixes are kept unconditionally.
                    reVal.Add(desc);
                }           
            }
            // Kept descriptors stay in their original relative order.
            return reVal;
        }

    }
}
