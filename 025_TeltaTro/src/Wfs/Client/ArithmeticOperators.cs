namespace TeltaTro.Wfs.Client;

using System.Collections;

/// <summary>
/// Arithmetic Operators
/// </summary>
public class ArithmeticOperators
{
    /// <summary>
    ///  The simpleArithmetic;
    /// </summary>
    private bool _simpleArithmetic;
    /// <summary>
    /// The list of functions.
    /// </summary>
    private IList _functions;

    /// <summary>
    /// Initializes a new instance of the TeltaTro.Wfs.ArithmeticOperators class.
    /// </summary>
    public ArithmeticOperators(bool simpleArithmetic, IList functions)
    {
        // Functions may be null; it is stored as given without checks.
        _simpleArithmetic = simpleArithmetic;
        _functions = functions;
    }

    /// <summary>
    /// Gets SimpleArithmetic;
    /// </summary>
    public bool SimpleArithmetic
    {
        get
        {
            return _simpleArithmetic;
        }
    }

    /// <summary>
    /// Gets the supported functions.
    /// </summary>
    public IList Functions
    {
        get
        {
            return _functions;
        }
    }
}
