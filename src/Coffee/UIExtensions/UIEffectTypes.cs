/*
 * Option enums for UI effects (blur, color blending, effect area, effect mode and shadow style)
 * and a contract for objects that hold a settable index and expose a ParameterTexture.
 */
namespace Coffee.UIExtensions
{
    public enum BlurMode { None = 0, FastBlur, MediumBlur, DetailBlur }
    public enum ColorMode { Multiply = 0, Fill, Add, Subtract }
    public enum EffectArea { RectTransform = 0, Fit, Character }
    public enum EffectMode { None = 0, Grayscale, Sepia, Nega, Pixel }
    public enum ShadowStyle { None = 0, Shadow, Outline, Outline8, Shadow3 }

    public interface IParameterTexture
    {
        int parameterIndex { get; set; }
        ParameterTexture ptex { get; }
    }
}
