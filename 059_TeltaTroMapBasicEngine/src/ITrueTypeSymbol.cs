namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// Symbol Interface
    /// </summary>
    public interface ITrueTypeSymbol : IPointSymbol
    {
        /// <summary>
        /// Sets the shape of the symbol.
        /// </summary>
        int Shape { set; }

        /// <summary>
        /// Sets the color of the symbol.
        /// </summary>
        int Color { set; }

        /// <summary>
        /// Sets the size of the symbol.
        /// </summary>
        int Size { set; }

        /// <summary>
        /// 
        /// </summary>
        string Fontname { set; }

        /// <summary>
        /// 
        /// </summary>
        int Fontstyle { set; }

        /// <summary>
        /// 
        /// </summary>
        double Rotation { set; }
    }
}
