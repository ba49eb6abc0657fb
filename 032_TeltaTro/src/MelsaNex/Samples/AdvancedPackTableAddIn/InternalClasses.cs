using System.Collections.ObjectModel;
using System.ComponentModel;

namespace TeltaTro.MelsaNex.Samples.AdvancedPackTableAddIn
{
    public enum PackOption
    {
        Data,
        Graphic,
        GraphicData
    }

    public enum Modes
    {
        /// <summary>
        /// The argument is a resource key, resolved once when the attribute is constructed.
        /// </summary>
        [LocalizedDescription("Modes.Simple")]
        Simple,

        [LocalizedDescription("Modes.Advanced")]
        Advanced
    }

    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedDescriptionAttribute(string key) : base(Localize(key))
        { }

        /// <summary>
        /// It performs the localization of the label, looked up in the resource file
        /// </summary>
        /// <param name="key">The key attribute value, corresponding to each language</param>
        /// <returns></returns>
        private static string Localize(string key)
        {
            // A null Resource.Culture falls back to the current UI culture. A missing key yields
            // null.
            return Properties.Resource.ResourceManager.GetString(key, Properties.Resource.Culture);
        }
    }

    public class ModeCollection : ObservableCollection<ModeOption>
    {
        public ModeCollection()
        {
            Add(new ModeOption { Id = Modes.Simple, Caption = Properties.Resource.Modes_Simple, Description = Properties.Resource.Modes_Simple_Description });
            Add(new ModeOption { Id = Modes.Advanced, Caption = Properties.Resource.Modes_Advanced, Description = Properties.Resource.Modes_Advanced_Description });
        }

        /// <summary>
        /// Returns the mode option with the given id, or the first option if none matches.
        /// </summary>
        public ModeOption GetModeOptionOrDefault(Modes id)
        {
            foreach (var item in this)
            {
                if (item.Id == id)
                {
                    return item;
                }
            }
            // Falls back to the first option, Simple, which the constructor always adds first.
            return this[0];
        }
    }

    public class ModeOption
    {
        public Modes Id { get; set; }

        public string Caption { get; set; }

        public string Description { get; set; }
    }
}
