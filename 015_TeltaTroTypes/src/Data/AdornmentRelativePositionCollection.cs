using System;
using System.Collections.Generic;
using System.Linq;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// One relative position of an adornment and the caption a list shows for it.
    /// </summary>
    public class AdornmentRelativePositionItem
    {
        public AdornmentRelativePositionItem(AdornmentRelativePosition id, string caption)
        {
            Id = id;
            Caption = caption;
        }

        public AdornmentRelativePosition Id { get; }

        public string Caption { get; }
    }

    /// <summary>
    /// Every relative position of an adornment, in order, each captioned with its localized
    /// description (its name when there is none).
    /// </summary>
    public class AdornmentRelativePositionCollection : List<AdornmentRelativePositionItem>
    {
        public AdornmentRelativePositionCollection()
            : base(Enum.GetValues(typeof(AdornmentRelativePosition)).Cast<AdornmentRelativePosition>()
                .Select(p => new AdornmentRelativePositionItem(p, p.GetAttribute<LocalizedDescriptionAttribute>()?.Description ?? p.ToString())))
        {
        }
    }
}
