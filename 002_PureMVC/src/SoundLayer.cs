/// <summary>
/// Sound channels: None at zero, then background and three effect layers.
/// </summary>
public enum SoundLayer
{
    None,
    Background,
    Effect,
    EffectUI,
    LoopEffect,
}
