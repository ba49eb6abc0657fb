/*
 * Turns break offsets and colours into a WPF LinearGradientBrush, either with hard colour steps or
 * with blending between stops, and can make the ends outside given limits transparent. Each build
 * replaces one static stop collection, which UserdefinedGradientStops exposes, so that property
 * reflects the most recent GetBrush call from any caller.
 */
using System.Collections.Generic;
using System.Windows.Media;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    /// <summary>
    /// Responsible for converting the piecewise function into a brush
    /// </summary>
    public class UserDefinedBrushManager
    {
        /// <summary>
        /// lower and upper arrive as percentages and are divided by 100, so 25 and 90 become
        /// offsets 0.25 and 0.9. The offsets list is used as given, and colors must have at least
        /// as many entries as offsets.
        /// </summary>
        public static LinearGradientBrush GetBrush(List<double> offsets, List<Color> colors, bool Interpolate, bool limitsTransparent, double lower, double upper)
        {
            if (!Interpolate)
            {
                return GetSolidBrush(offsets, colors, limitsTransparent, lower / 100, upper / 100);
            }
            else
            {
                return GetInterpolatedBrush2(offsets, colors, limitsTransparent, lower / 100, upper / 100);
            }
        }

        /// <summary>
        /// The last brush built holds this same collection object, so changes made through the
        /// property show on that brush.
        /// </summary>
        private static GradientStopCollection udfGradientStops;
        /// <summary>
        /// The gradient stops which got generated for the userdefined brush
        /// </summary>
        public static GradientStopCollection UserdefinedGradientStops
        {
            get
            {
                return udfGradientStops;
            }
        }

        private static LinearGradientBrush GetSolidBrush(List<double> offsets, List<Color> colors, bool transparent, double lower, double upper)
        {
            LinearGradientBrush linBrush = new LinearGradientBrush();

            udfGradientStops = new GradientStopCollection();
            // With no offsets the collection stays empty and the brush is returned without stops
            // assigned.
            if (offsets.Count > 0)
            {
                udfGradientStops.Add(new GradientStop(colors[0], 0));
                // Each offset ends one band and starts the next at the same position, giving hard
                // edges. Offsets 0.3 and 0.7 with colours A and B yield A at 0, A at 0.3, B at
                // 0.3, B at 0.7 and B at 1, so A fills 0 to 0.3 and B fills the rest.
                for (int index = 0; index < offsets.Count; index++)
                {
                    udfGradientStops.Add(new GradientStop(colors[index], offsets[index]));

                    GradientStop stop = index < offsets.Count - 1 ? new GradientStop(colors[index + 1], offsets[index]) : new GradientStop(colors[index], 1);
                    udfGradientStops.Add(stop);
                }
                if (transparent)
                {
                    SetTransparencyForSolid(udfGradientStops, lower, upper);
                }

                linBrush.GradientStops = udfGradientStops;
            }
            return linBrush;
        }

        private static LinearGradientBrush GetInterpolatedBrush2(List<double> offsets, List<Color> colors, bool transparent, double lower, double upper)
        {
            LinearGradientBrush linBrush = new LinearGradientBrush();
            udfGradientStops = new GradientStopCollection();
            if (offsets.Count > 0)
            {
                udfGradientStops.Add(new GradientStop(colors[0], 0));
                for (int index = 0; index < offsets.Count; index++)
                {
                    // An opaque colour gets a single stop, so WPF blends it into its neighbours. A
                    // colour with alpha below 255 is pinned at both the previous offset and its
                    // own, then hands off sharply, so it stays flat across its band: 0.3 and 0.7
                    // with opaque A and translucent B give A 0, A 0.3, B 0.3, B 0.7, B 0.7.
                    if (colors[index].A < 255 && index > 0)
                    {
                        udfGradientStops.Add(new GradientStop(colors[index], offsets[index - 1]));
                    }
                    udfGradientStops.Add(new GradientStop(colors[index], offsets[index]));
                    if (colors[index].A < 255)
                    {
                        if (index < offsets.Count - 1)
                        {
                            udfGradientStops.Add(new GradientStop(colors[index + 1], offsets[index]));
                        }
                        else
                        {
                            udfGradientStops.Add(new GradientStop(colors[index], offsets[index]));
                        }
                    }
                }

                if (transparent)
                {
                    SetTransparencyForInterpolated(udfGradientStops, lower, upper);
                }

                linBrush.GradientStops = udfGradientStops;
            }
            return linBrush;
        }

        private static void SetTransparencyForSolid(GradientStopCollection udfGradientStops, double lower, double upper)
        {
            // Each Insert computes its indexes from the count before that insert, so these four
            // lines depend on their order. At the low end, the first colour is copied at lower, a
            // duplicate at that offset forms a hard edge, and once the first two stops are made
            // transparent, 0 to lower is clear.
            udfGradientStops.Insert(1, new GradientStop(udfGradientStops[0].Color, lower));
            udfGradientStops.Insert(udfGradientStops.Count - 2, new GradientStop(udfGradientStops[udfGradientStops.Count - 1].Color, upper));
            udfGradientStops.Insert(2, new GradientStop(udfGradientStops[2].Color, udfGradientStops[1].Offset));
            udfGradientStops.Insert(udfGradientStops.Count - 3, new GradientStop(udfGradientStops[udfGradientStops.Count - 3].Color, udfGradientStops[udfGradientStops.Count - 2].Offset));

            // Alpha 0 makes these stops invisible; the RGB part is white.
            udfGradientStops[0].Color = Color.FromArgb(0, 255, 255, 255);
            udfGradientStops[1].Color = Color.FromArgb(0, 255, 255, 255);
            udfGradientStops[udfGradientStops.Count - 1].Color = Color.FromArgb(0, 255, 255, 255);
            udfGradientStops[udfGradientStops.Count - 2].Color = Color.FromArgb(0, 255, 255, 255);
        }

        private static void SetTransparencyForInterpolated(GradientStopCollection udfGradientStops, double lower, double upper)
        {
            // Pinning the first colour at lower and then clearing the first stop makes the ramp
            // fade from transparent at 0 to full colour at lower.
            udfGradientStops.Insert(1, new GradientStop(udfGradientStops[0].Color, lower));
            udfGradientStops.Insert(udfGradientStops.Count - 2, new GradientStop(udfGradientStops[udfGradientStops.Count - 1].Color, upper));
            udfGradientStops[0].Color = Color.FromArgb(0, 255, 255, 255);
            udfGradientStops.Insert(udfGradientStops.Count - 1, new GradientStop(Color.FromArgb(0, 255, 255, 255), 1));
        }
    }
}
