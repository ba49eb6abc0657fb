namespace TeltaTro.MapBasic.Targets {
	/// <summary>
	/// Output sink that the target writes generated text to.
	/// </summary>
	public abstract class  BinaryImage {
        public abstract void  Write( string  targetString );
	}
}
