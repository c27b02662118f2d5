// Stand-in for NGUI's UIBasicSprite (plug-in not available): common base of sprites and textures.
public abstract class UIBasicSprite : UIWidget
{
}
