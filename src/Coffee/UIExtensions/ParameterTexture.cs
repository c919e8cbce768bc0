namespace Coffee.UIExtensions
{
    /// <summary>
    /// The texture the UI effects keep their parameters in, a slot each (IParameterTexture).
    /// </summary>
    public class ParameterTexture
    {
    }
}
